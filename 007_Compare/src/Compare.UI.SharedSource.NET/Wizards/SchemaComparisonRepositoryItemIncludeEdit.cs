/*
 * Provides a check box editor for the include column of schema comparison grids, where the cell
 * value is a SchemaComparisonObject rather than a bool. The repository item turns the object into
 * a check state: objects that cannot be included in the script show as Indeterminate, and the rest
 * show the flag read by GetInclude. When the user toggles the box, the editor control writes the
 * new state back into the object through SetInclude, refreshes its view and marks itself read-only
 * for objects that cannot be included. The painter draws the normal check for includable objects
 * and a fixed image for the others.
 */
using System.Drawing;
using System.Windows.Forms;
using Devart.SytaTor.UI;

using DevExpress.Accessibility;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using Devart.Shell;
using Devart.Shell.Integration;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Compare.Wizards
{
  public class SchemaComparisonRepositoryItemIncludeEdit : RepositoryItemCheckEdit
  {
    /// <summary>
    /// Any value that is not a SchemaComparisonObject, null included, counts as disabled; for an
    /// object, CanIncludeInScript decides.
    /// </summary>
    public static bool EnabledFor(object val)
    {
      var sco = val as SchemaComparisonObject;
      if (sco == null)
        return false;

      return sco.CanIncludeInScript;
    }
    #region Editor registration

    public static readonly EditorClassInfo Info = new EditorClassInfo("SchemaComparisonRepositoryItemIncludeEdit",
                                                                      typeof(SchemaComparisonIncludeEdit),
                                                                      typeof(SchemaComparisonRepositoryItemIncludeEdit),
                                                                      typeof(CheckEditViewInfo),
                                                                      new SchemaComparisonObjectEditorDrawPainter(),
                                                                      false);

    /// <summary>
    /// Loaded once when the type is first used and shared by every painter. DrawImage also uses
    /// this image's width to centre whatever image it draws.
    /// </summary>
    internal static readonly Image DisabledCheckImage = ServiceManager.Images.GetImage(21);

    protected override EditorClassInfo EditorClassInfo { get { return Info; } }

    /// <summary>
    /// Trace: an object with CanIncludeInScript false gives Indeterminate whatever its include
    /// flag. An object with CanIncludeInScript true and IncludeInComparison false gives Unchecked.
    /// Any other value, such as a plain bool, goes to the stock check edit logic.
    /// </summary>
    protected override CheckState GetStateByValue(object val, bool allowGrayed)
    {
      var sco = val as SchemaComparisonObject;
      if (sco == null)
        return base.GetStateByValue(val, allowGrayed);

      if (!EnabledFor(val))
        return CheckState.Indeterminate;

      if (!this.GetInclude((SchemaComparisonObject)val))
        return CheckState.Unchecked;

      return CheckState.Checked;
    }

    /// <summary>
    /// Virtual, so a derived repository item can bind the check box to a different flag of the
    /// object. SetInclude must be overridden to match.
    /// </summary>
    protected internal virtual bool GetInclude(SchemaComparisonObject comparisonObject)
    {
      return comparisonObject.IncludeInComparison;
    }

    protected internal virtual void SetInclude(SchemaComparisonObject comparisonObject, bool value)
    {
      comparisonObject.IncludeInComparison = value;
    }

    #endregion
  }

  internal class SchemaComparisonIncludeEdit : CheckEdit
  {
    protected override EditorClassInfo EditorClassInfo { get { return SchemaComparisonRepositoryItemIncludeEdit.Info; } }

    public override object EditValue
    {
      get
      {
        return base.EditValue;
      }
      set
      {
        base.EditValue = value;
        // Runs after the base setter so read-only follows the new value. A null or non-object
        // value makes the editor read-only.
        Properties.ReadOnly = !SchemaComparisonRepositoryItemIncludeEdit.EnabledFor(value);
      }
    }

    public override CheckState CheckState
    {
      // Only the setter is overridden. For an object value, the state is not stored in the base
      // control. Checked writes true, and both Unchecked and Indeterminate write false. The shown
      // state then comes back through GetStateByValue.
      set
      {
        var sco = EditValue as SchemaComparisonObject;
        if (sco == null)
        {
          base.CheckState = value;
          return;
        }

        ((SchemaComparisonRepositoryItemIncludeEdit)Properties).SetInclude(sco, value == CheckState.Checked);
        // The edit value is still the same object reference, so the view must be told to re-read
        // its text and state. OnEditValueChanged then notifies listeners such as the grid, because
        // the base setter was bypassed.
        ViewInfo.RefreshDisplayText = true;
        ViewInfo.UpdateEditValue();
        OnEditValueChanged();
      }
    }
  }

  internal class SchemaComparisonObjectEditorDrawPainter : CheckEditPainter
  {
    protected override void DrawCheck(ControlGraphicsInfoArgs info)
    {
      if (SchemaComparisonRepositoryItemIncludeEdit.EnabledFor(((CheckEditViewInfo)info.ViewInfo).EditValue))
      {
        base.DrawCheck(info);
        return;
      }

      DrawImage(SchemaComparisonRepositoryItemIncludeEdit.DisabledCheckImage, info);
    }

    protected void DrawImage(Image image, ControlGraphicsInfoArgs info)
    {
      // Centres the image horizontally by the width of the disabled image, plus one pixel. For
      // example, bounds 20 wide and an image 16 wide give (20-16)/2+1 = 3. The top is always 2
      // pixels below the bounds.
      int offset = (info.Bounds.Width - SchemaComparisonRepositoryItemIncludeEdit.DisabledCheckImage.Width) / 2 + 1;
      info.Cache.Graphics.DrawImageUnscaled(image, info.Bounds.X + offset, info.Bounds.Y + 2);
    }
  }
}
