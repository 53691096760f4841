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
  /// Defines editing-specific properties and methods for the <see cref="DHyperLinkEdit" /> control.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit" />
  public class DRepositoryItemHyperLinkEdit
    : RepositoryItemHyperLinkEdit
  {
    public static readonly string Id = Guid.NewGuid().ToString();

    /// <summary>
    /// Gets a repository item editor type. This field is readonly.
    /// </summary>
    public override string EditorTypeName
    {
      get { return Id; }
    }

    static DRepositoryItemHyperLinkEdit()
    {
      Register();
    }

    public static void Load() { }

    internal static void Register()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DHyperLinkEdit), typeof(DRepositoryItemHyperLinkEdit),
        typeof(HyperLinkEditViewInfo), new HyperLinkEditPainter(), true, EditImageIndexes.HyperLinkEdit, typeof(ButtonEditAccessible)));
    }
  }
}
