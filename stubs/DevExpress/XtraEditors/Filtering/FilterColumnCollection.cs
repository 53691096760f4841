// Stand-in for DevExpress.XtraEditors.Filtering.FilterColumnCollection (DevExpress is not served): the columns offered by the filter builder.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Filtering
{
  public class FilterColumnCollection : Collection<FilterColumn>
  {
  }
}
