// Stand-in for DevExpress.XtraEditors.CustomItemDisplayTextEventArgs (DevExpress is not served): the text shown for an item of a combo box editor.
using System;

namespace DevExpress.XtraEditors
{
  public class CustomItemDisplayTextEventArgs : EventArgs
  {
    public CustomItemDisplayTextEventArgs(object item, string displayText)
    {
      Item = item;
      DisplayText = displayText;
    }

    public object Item { get; private set; }

    public string DisplayText { get; set; }
  }

  public delegate void CustomItemDisplayTextEventHandler(object sender, CustomItemDisplayTextEventArgs e);
}
