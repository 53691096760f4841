// Stand-in for DevExpress.XtraGrid.Registrator.InfoCollection (DevExpress is not served): the view kinds a grid control knows, by name.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Registrator
{
  public class InfoCollection : Collection<BaseInfoRegistrator>
  {
    public BaseInfoRegistrator this[string viewName]
    {
      get
      {
        for (int i = Count - 1; i >= 0; i--)
        {
          if (this[i].ViewName == viewName)
            return this[i];
        }
        return null;
      }
    }
  }
}
