// Stand-in for DevExpress.Data.CustomSummaryEventArgs (DevExpress is not served): a custom summary being calculated.
using System;

namespace DevExpress.Data
{
  public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

  public class CustomSummaryEventArgs : EventArgs
  {
    public bool TotalValueReady { get; set; }

    public object TotalValue { get; set; }
  }
}
