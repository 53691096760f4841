using System;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.Shell.UI.XtraEditors.Repository
{
  /// <summary>
  /// A repository item for the <see cref="DBreadCrumbEdit" /> control.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit" />
  public class DRepositoryItemBreadCrumbEdit
    : RepositoryItemBreadCrumbEdit
  {
    public static readonly string Id = Guid.NewGuid().ToString();

    /// <summary>
    /// Gets a repository item editor type. This field is readonly.
    /// </summary>
    public override string EditorTypeName
    {
      get { return Id; }
    }

    static DRepositoryItemBreadCrumbEdit()
    {
      Register();
    }

    public static void Load() { }

    internal static void Register()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
        Id, typeof(DBreadCrumbEdit), typeof(DRepositoryItemBreadCrumbEdit),
        typeof(BreadCrumbEditViewInfo), new BreadCrumbEditPainter(), true, EditImageIndexes.ButtonEdit, typeof(DevExpress.Accessibility.ComboBoxEditAccessible)));
    }
  }
}
