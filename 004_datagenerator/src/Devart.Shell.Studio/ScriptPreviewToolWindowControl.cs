using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  [ToolWindow(Id = ToolWindows.ScriptPreviewId)]
  public class ScriptPreviewToolWindowControl : UserControl, IToolWindowControl
  {
    private const string DefaultCaption = "Script Preview";

    private readonly Label label;
    private readonly TextBox textBox;
    private IScriptPreviewProvider provider;

    public ScriptPreviewToolWindowControl()
    {
      Text = DefaultCaption;
      textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
      label = new Label { Dock = DockStyle.Top, AutoEllipsis = true };
      Controls.Add(textBox);
      Controls.Add(label);
      ServiceManager.Windows.WindowActivated += OnWindowChanged;
      ServiceManager.Windows.WindowDeactivated += OnWindowChanged;
      OnWindowChanged(null);
    }

    public event EventHandler FloatingSizeChanged;

    public IToolWindow Window { get; set; }

    public Size FloatingSize
    {
      get { return new Size(600, 300); }
    }

    private void OnWindowChanged(IWindow window)
    {
      IScriptPreviewProvider active = (ServiceManager.Windows.ActiveWindow as IDocumentWindow)?.Document as IScriptPreviewProvider;
      if (active == provider)
        return;
      if (provider != null)
        provider.UpdatePreview -= OnUpdatePreview;
      provider = active;
      if (provider != null)
        provider.UpdatePreview += OnUpdatePreview;
      ShowPreview();
    }

    private void OnUpdatePreview(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        if (IsHandleCreated)
          BeginInvoke(new Action(ShowPreview));
      }
      else
        ShowPreview();
    }

    protected override void OnParentChanged(EventArgs e)
    {
      base.OnParentChanged(e);
      ShowPreview();
    }

    private void ShowPreview()
    {
      if (Parent == null)
        return;
      string caption = provider?.PreviewInfo;
      Text = string.IsNullOrEmpty(caption) ? DefaultCaption : caption;
      label.Text = provider?.FullPreviewInfo;
      textBox.Text = provider?.Preview;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        ServiceManager.Windows.WindowActivated -= OnWindowChanged;
        ServiceManager.Windows.WindowDeactivated -= OnWindowChanged;
        if (provider != null)
          provider.UpdatePreview -= OnUpdatePreview;
      }
      base.Dispose(disposing);
    }
  }
}
