using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class StudioToolWindow : IToolWindow
  {
    private readonly WindowService windows;
    private readonly Control control;

    public StudioToolWindow(WindowService windows, IToolWindowControl toolWindowControl)
    {
      this.windows = windows;
      control = (Control)toolWindowControl;
      toolWindowControl.Window = this;
    }

    public event EventHandler Closed;

    public event CancelEventHandler Closing;

    public string Caption
    {
      get { return control.Text; }
      set { control.Text = value; }
    }

    public bool Visible
    {
      get { return control.Parent != null && control.Visible; }
    }

    public Control HostedControl
    {
      get { return control; }
    }

    public IHelpContext HelpContext { get; set; }

    public void ShowNoActivate()
    {
      Show();
    }

    public void Show()
    {
      if (control.Parent == null)
      {
        control.Dock = DockStyle.Fill;
        windows.MainForm.Controls.Add(control);
      }
      control.BringToFront();
      control.Show();
    }

    public bool Close()
    {
      CancelEventArgs args = new CancelEventArgs();
      Closing?.Invoke(this, args);
      if (args.Cancel)
        return false;
      control.Parent?.Controls.Remove(control);
      Closed?.Invoke(this, EventArgs.Empty);
      return true;
    }
  }
}
