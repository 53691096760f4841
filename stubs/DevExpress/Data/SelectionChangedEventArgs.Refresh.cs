// Stand-in for DevExpress.Data.SelectionChangedEventArgs (DevExpress is not served): the arguments of a whole-selection refresh.
using System.ComponentModel;

namespace DevExpress.Data
{
  public partial class SelectionChangedEventArgs
  {
    public SelectionChangedEventArgs()
      : this(CollectionChangeAction.Refresh, -1)
    {
    }
  }
}
