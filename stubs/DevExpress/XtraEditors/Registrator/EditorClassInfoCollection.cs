// Stand-in for DevExpress.XtraEditors.Registrator.EditorClassInfoCollection (DevExpress is not served): the registered editor kinds, found by name.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraEditors.Registrator
{
  public class EditorClassInfoCollection : Collection<EditorClassInfo>
  {
    public EditorClassInfo this[string name]
    {
      get { return this.LastOrDefault(info => info.Name == name); }
    }
  }
}
