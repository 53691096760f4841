// Stand-in for DevExpress.Utils.HyperlinkClickEventArgs and its handler (DevExpress is not served): the link a label's <href> tag names, raised when the label is clicked.
using System;

namespace DevExpress.Utils
{
  public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

  public class HyperlinkClickEventArgs : EventArgs
  {
    public string Link { get; set; }

    public string Text { get; set; }

    public System.Windows.Forms.MouseEventArgs MouseArgs { get; set; }
  }
}
