using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class PropertiesWizard : SizeableDialog
  {
    private readonly IIocContainer container;
    private readonly Guid providerId;
    private readonly Panel[] pages;
    private readonly string[] captions = { "Connection", "Database", "Tables" };
    private readonly Label captionLabel;
    private readonly Label errorLabel;
    private readonly TextBox connectionStringEdit;
    private readonly ListBox databaseList;
    private readonly CheckedListBox tableList;
    private readonly Button backButton;
    private readonly Button nextButton;
    private readonly Button finishButton;
    private IList<DbTable> dbTables = new List<DbTable>();
    private int pageIndex;

    public PropertiesWizard(IIocContainer container, Guid providerId)
    {
      Devart.Guard.ArgumentNotNull(container, "container");
      this.container = container;
      this.providerId = providerId;
      Text = "Data Generation Project";
      Width = 560;
      Height = 420;
      Tables = new List<DgTable>();

      connectionStringEdit = new TextBox { Name = "connectionStringEdit", Dock = DockStyle.Top };
      databaseList = new ListBox { Name = "databaseList", Dock = DockStyle.Fill };
      tableList = new CheckedListBox { Name = "tableList", Dock = DockStyle.Fill, CheckOnClick = true };
      tableList.ItemCheck += (s, e) => UpdateButtons(tableList.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0));
      databaseList.SelectedIndexChanged += (s, e) => UpdateButtons();
      connectionStringEdit.TextChanged += (s, e) => UpdateButtons();
      Panel connectionPage = new Panel { Dock = DockStyle.Fill };
      connectionPage.Controls.Add(connectionStringEdit);
      connectionPage.Controls.Add(new Label { Text = "Connection string:", Dock = DockStyle.Top, AutoSize = true });
      Panel databasePage = new Panel { Dock = DockStyle.Fill };
      databasePage.Controls.Add(databaseList);
      Panel tablesPage = new Panel { Dock = DockStyle.Fill };
      tablesPage.Controls.Add(tableList);
      pages = new[] { connectionPage, databasePage, tablesPage };

      captionLabel = new Label { Dock = DockStyle.Top, Height = 24 };
      errorLabel = new Label { Name = "errorLabel", Dock = DockStyle.Bottom, Height = 36, ForeColor = System.Drawing.Color.Red };
      backButton = new Button { Name = "backButton", Text = "< &Back" };
      nextButton = new Button { Name = "nextButton", Text = "&Next >" };
      finishButton = new Button { Name = "finishButton", Text = "&Finish" };
      Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
      backButton.Click += (s, e) => ShowPage(pageIndex - 1);
      nextButton.Click += (s, e) => GoNext();
      finishButton.Click += (s, e) => Finish();
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
      buttons.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton });
      CancelButton = cancelButton;

      Panel content = new Panel { Dock = DockStyle.Fill };
      content.Controls.AddRange(pages);
      Controls.Add(content);
      Controls.Add(captionLabel);
      Controls.Add(errorLabel);
      Controls.Add(buttons);
      ShowPage(0);
    }

    public IDataConnectionSupport ConnectionSupport { get; private set; }

    public string DatabaseName
    {
      get { return databaseList.SelectedItem as string; }
    }

    public IList<DgTable> Tables { get; private set; }

    private void ShowPage(int index)
    {
      pageIndex = index;
      for (int i = 0; i < pages.Length; i++)
        pages[i].Visible = i == index;
      captionLabel.Text = captions[index];
      errorLabel.Text = string.Empty;
      UpdateButtons();
    }

    private void UpdateButtons()
    {
      UpdateButtons(tableList.CheckedItems.Count);
    }

    private void UpdateButtons(int checkedTables)
    {
      backButton.Enabled = pageIndex > 0;
      nextButton.Enabled = pageIndex == 0 ? connectionStringEdit.Text.Trim().Length > 0 : pageIndex == 1 && DatabaseName != null;
      finishButton.Enabled = pageIndex == pages.Length - 1 && checkedTables > 0;
    }

    private void GoNext()
    {
      try
      {
        if (pageIndex == 0)
        {
          ConnectionSupport = new DataConnectionSupport(providerId, connectionStringEdit.Text.Trim());
          IDgHelper helper = container.Resolve<IDgHelper>();
          databaseList.Items.Clear();
          databaseList.Items.AddRange(helper.GetDatabaseNames(ConnectionSupport, true).Where(d => !helper.IsSystemDatabase(d)).Cast<object>().ToArray());
        }
        else
        {
          dbTables = container.Resolve<IDbObjectCache>().GetManager(ConnectionSupport).GetTables(DatabaseName);
          tableList.Items.Clear();
          tableList.Items.AddRange(dbTables.Select(t => (object)((IDbObject)t).Name).ToArray());
        }
      }
      catch (Exception e)
      {
        errorLabel.Text = e.Message;
        return;
      }
      ShowPage(pageIndex + 1);
    }

    private void Finish()
    {
      IDgHelper helper = container.Resolve<IDgHelper>();
      try
      {
        Tables = tableList.CheckedIndices.Cast<int>().Select(i => helper.CreateTable(dbTables[i])).ToList();
      }
      catch (Exception e)
      {
        errorLabel.Text = e.Message;
        return;
      }
      DialogResult = DialogResult.OK;
    }
  }
}
