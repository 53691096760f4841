// Stand-in for DevExpress.Data.SelectionChangedEventArgs (DevExpress is not served): how the selected rows changed.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
  public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

  public partial class SelectionChangedEventArgs : EventArgs
  {
    public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
    {
      Action = action;
      ControllerRow = controllerRow;
    }

    public CollectionChangeAction Action { get; private set; }

    public int ControllerRow { get; private set; }
  }
}
