using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class ErrorListToolWindowControl : UserControl, IToolWindowControl
  {
    private readonly ErrorListService errorList;
    private readonly ListView listView;

    public ErrorListToolWindowControl(ErrorListService errorList)
    {
      this.errorList = errorList;
      Text = "Error List";
      listView = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
      listView.Columns.Add("Category", 80);
      listView.Columns.Add("Description", 400);
      listView.Columns.Add("File", 200);
      listView.Columns.Add("Line", 50);
      listView.Columns.Add("Column", 50);
      listView.ItemActivate += OnItemActivate;
      Controls.Add(listView);
      errorList.ErrorsChanged += OnErrorsChanged;
    }

    public event EventHandler FloatingSizeChanged;

    public IToolWindow Window { get; set; }

    public Size FloatingSize
    {
      get { return new Size(600, 200); }
    }

    private void OnErrorsChanged(object sender, EventArgs e)
    {
      if (IsHandleCreated)
        BeginInvoke(new Action(ShowErrors));
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      ShowErrors();
    }

    private void ShowErrors()
    {
      listView.BeginUpdate();
      listView.Items.Clear();
      foreach (IError error in errorList.Errors)
      {
        bool located = !error.Span.IsEmpty;
        listView.Items.Add(new ListViewItem(new[] { error.Category.ToString(), error.Description, error.Location,
          located ? (error.Span.Top + 1).ToString() : string.Empty, located ? (error.Span.Left + 1).ToString() : string.Empty }) { Tag = error });
      }
      listView.EndUpdate();
    }

    private void OnItemActivate(object sender, EventArgs e)
    {
      foreach (ListViewItem item in listView.SelectedItems)
        (ServiceManager.Documents.FindDocument(((IError)item.Tag).Moniker) as IErrorProvider)?.NavigateToError((IError)item.Tag);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        errorList.ErrorsChanged -= OnErrorsChanged;
      base.Dispose(disposing);
    }
  }
}
