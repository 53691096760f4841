// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): the editor kind an item is registered under, and an editor's item made from its kind.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem
  {
    protected virtual EditorClassInfo EditorClassInfo
    {
      get { return EditorRegistrationInfo.Default.Editors[EditorTypeName]; }
    }

    internal static T Create<T>(Control owner, EditorClassInfo info, Func<T> createDefault) where T : RepositoryItem
    {
      T item = creating as T ?? (info != null && typeof(T).IsAssignableFrom(info.PropertiesType) ? (T)info.CreateRepositoryItem() : createDefault());
      creating = null;
      item.OwnerEdit = owner;
      item.OnOwnerEditChanged();
      return item;
    }
  }
}
