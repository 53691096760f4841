using System;

using DevExpress.Accessibility;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

using Devart.Shell.UI.XtraEditors;

namespace Devart.Shell.UI.XtraEditors.Repository
{
  /// <summary>
  /// Defines editing-specific properties and methods for the <see cref="DDateEdit" /> control.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.Repository.RepositoryItemDateEdit" />
  public class DRepositoryItemDateEdit
    : RepositoryItemDateEdit
  {
    public static readonly string Id = Guid.NewGuid().ToString();

    /// <summary>
    /// Gets a repository item editor type. This field is readonly.
    /// </summary>
    public override string EditorTypeName
    {
      get { return Id; }
    }

    static DRepositoryItemDateEdit()
    {
      Register();
    }

    public static void Load() { }

    internal static void Register()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DDateEdit), typeof(DRepositoryItemDateEdit),
        typeof(DateEditViewInfo), new ButtonEditPainter(), true, EditImageIndexes.DateEdit, typeof(DateEditAccessible)));
    }
  }
}
