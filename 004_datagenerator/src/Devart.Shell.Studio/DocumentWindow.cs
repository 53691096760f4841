using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class DocumentWindow : IDocumentWindow
  {
    private readonly Form form;

    public DocumentWindow(IDocument document, Form mainForm)
    {
      Document = document;
      form = new Form { Text = document.Name, MdiParent = mainForm, WindowState = FormWindowState.Maximized };
      form.FormClosing += (s, e) => Closing?.Invoke(this, e);
      form.FormClosed += (s, e) => Closed?.Invoke(this, EventArgs.Empty);
      form.Activated += (s, e) => Activated?.Invoke(this, EventArgs.Empty);
      Control view = (document as IServiceProvider)?.GetService(typeof(Control)) as Control;
      if (view != null)
        form.Controls.Add(view);
    }

    public event EventHandler Closed;

    public event EventHandler Activated;

    public event CancelEventHandler Closing;

    public IDocument Document { get; private set; }

    public string Caption
    {
      get { return form.Text; }
      set { form.Text = value; }
    }

    public bool Visible
    {
      get { return form.Visible; }
    }

    public void ShowNoActivate()
    {
      form.Show();
    }

    public void Show()
    {
      form.Show();
      form.Activate();
    }

    public bool Close()
    {
      form.Close();
      return form.IsDisposed;
    }
  }
}
