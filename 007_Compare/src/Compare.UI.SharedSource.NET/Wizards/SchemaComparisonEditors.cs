/*
 * Sets up two DevExpress editor registrations for the schema comparison wizard grids: a combo box
 * item whose painter adds nothing to the button-edit painter, and a button-edit item paired with
 * its own editor control. Each repository item returns a static EditorClassInfo that ties together
 * the control type, the repository item type, a view info type and one shared painter instance.
 * The columns editor control returns the same Info as its repository item, so in-place and
 * standalone use share one registration.
 */
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.UI;
using Devart.Shell;
using Devart.Shell.Integration;
using DevExpress.Accessibility;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare.Wizards
{
  internal class SchemaComparisonRepositoryItemKeys : RepositoryItemComboBox
  {
    /// <summary>
    /// Accepts any value, null included, and always reports it as enabled.
    /// </summary>
    public static bool EnabledFor(object val)
    {
      return true;
    }

    /// <summary>
    /// Reuses the stock ComboBoxEdit control and ComboBoxViewInfo, so only the repository type and
    /// painter differ from a plain combo box. The single painter instance is shared by every editor
    /// that uses this item.
    /// </summary>
    public static EditorClassInfo Info = new EditorClassInfo("SchemaComparisonRepositoryItemKeys",
                                                             typeof(ComboBoxEdit),
                                                             typeof(SchemaComparisonRepositoryItemKeys),
                                                             typeof(ComboBoxViewInfo),
                                                             new SchemaComparisonKeysEditPainter(),
                                                             true,
                                                             EditImageIndexes.ComboBoxEdit,
                                                             typeof(PopupEditAccessible));

    protected override EditorClassInfo EditorClassInfo { get { return Info; } }

    /// <summary>
    /// Exposes the protected RaiseEditValueChanging so outside code can fire EditValueChanging with
    /// its own args. After handlers run, the caller can inspect the args, for example their Cancel
    /// flag.
    /// </summary>
    internal void RaiseKeysChanging(ChangingEventArgs e)
    {
      RaiseEditValueChanging(e);
    }
  }

  internal class SchemaComparisonKeysEditPainter : ButtonEditPainter
  {
  }

  public class SchemaComparisonRepositoryItemColumnsEdit : RepositoryItemButtonEdit
  {
    public static bool EnabledFor(object val)
    {
      return true;
    }
    #region Editor registration

    public static readonly EditorClassInfo Info = new EditorClassInfo("RepositoryItemColumnsEdit",
                                                                      typeof(SchemaComparisonColumnsEdit),
                                                                      typeof(SchemaComparisonRepositoryItemColumnsEdit),
                                                                      typeof(SchemaComparisonColumnsViewInfo),
                                                                      new SchemaComparisonTableColumnEditorDrawPainter(),
                                                                      false);
    #endregion

    public SchemaComparisonRepositoryItemColumnsEdit()
    {
      // With the text box hidden, the cell shows only its button area, so user input arrives as
      // button clicks rather than typed text.
      this.TextEditStyle = TextEditStyles.HideTextEditor;
    }
    protected override EditorClassInfo EditorClassInfo { get { return Info; } }

  }

  internal class SchemaComparisonColumnsEdit : ButtonEdit
  {
    /// <summary>
    /// Returns the repository item's Info rather than its own, keeping the control and its
    /// repository item on one registration.
    /// </summary>
    protected override EditorClassInfo EditorClassInfo { get { return SchemaComparisonRepositoryItemColumnsEdit.Info; } }

    /// <summary>
    /// Makes the protected view info's Enabled state readable from outside the control.
    /// </summary>
    public bool IsViewEnabled()
    {
      return ViewInfo.Enabled;
    }
  }
}
