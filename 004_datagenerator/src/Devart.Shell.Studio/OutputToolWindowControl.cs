using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class OutputToolWindowControl : UserControl, IToolWindowControl
  {
    public const string PaneName = "General";

    private readonly OutputService output;
    private readonly TextBox textBox;

    public OutputToolWindowControl(OutputService output)
    {
      this.output = output;
      Text = "Output";
      textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
      Controls.Add(textBox);
      output.TextAdded += OnTextAdded;
    }

    public event EventHandler FloatingSizeChanged;

    public IToolWindow Window { get; set; }

    public Size FloatingSize
    {
      get { return new Size(600, 200); }
    }

    public string OutputText
    {
      get { return textBox.Text; }
    }

    private void OnTextAdded(object sender, EventArgs<string> e)
    {
      if (!string.Equals(e.Value, PaneName, StringComparison.OrdinalIgnoreCase))
        return;
      if (InvokeRequired)
      {
        if (IsHandleCreated)
          BeginInvoke(new Action(ShowText));
      }
      else
        ShowText();
    }

    private void ShowText()
    {
      textBox.Text = output.GetText(PaneName);
      if (output.GetScroll(PaneName))
      {
        textBox.SelectionStart = textBox.TextLength;
        textBox.ScrollToCaret();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        output.TextAdded -= OnTextAdded;
      base.Dispose(disposing);
    }
  }
}
