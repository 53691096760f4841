/*
 * A check-box editor for option grids whose enabled state is set per row.
 * OptionRepositoryItemCheckEdit registers OptionCheckEditViewInfo and OptionCheckEditPainter
 * through its EditorClassInfo. The view info asks the OptionsGrid assigned to the repository item
 * whether a data cell's row is enabled. The painter then maps that answer to a Normal or Disabled
 * check state before drawing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Devart.Shell.Controls {
  internal class OptionCheckEditPainter : CheckEditPainter {

    /// <summary>When overridden in a derived class, draws the edit's check mark.</summary>
    /// <param name="info">A <see cref="ControlGraphicsInfoArgs" />. This class contains an edit's settings and appearance objects, owner control, viewinfo, and its bounds.</param>
    protected override void DrawCheck(ControlGraphicsInfoArgs info) {
      OptionCheckEditViewInfo viewInfo = (OptionCheckEditViewInfo)info.ViewInfo;
      // The check state is reset from Enabled before each draw, so the drawn state follows the
      // row's current setting.
      viewInfo.CheckInfo.State = viewInfo.Enabled ? DevExpress.Utils.Drawing.ObjectState.Normal : DevExpress.Utils.Drawing.ObjectState.Disabled;
      base.DrawCheck(info);
    }
  }

  internal sealed class OptionCheckEditViewInfo : CheckEditViewInfo {
    public OptionCheckEditViewInfo(RepositoryItem item) : base(item) { }


      public override bool Enabled {
        get {
            GridCellInfo t = Tag as GridCellInfo;
            // Cells that are not data cells, or have no GridCellInfo tag, fall back to the
            // editor's own Enabled value.
            if (t == null || !t.IsDataCell)
                return base.Enabled;
            // OptionsGrid must be assigned on the repository item before data cells are drawn. The
            // answer comes from its JY4R for the cell's row handle.
            var grid = ((OptionRepositoryItemCheckEdit)Owner).OptionsGrid;
            return grid.JY4R(t.RowHandle);
        }
    }

  }

  internal sealed class OptionRepositoryItemCheckEdit : RepositoryItemCheckEdit {
      protected override EditorClassInfo EditorClassInfo
      {
          get { return OptionEditorClassInfo; }
      }


      /// <summary>
      /// One shared registration ties this repository item to CheckEdit, the per-row view info and
      /// one shared painter instance.
      /// </summary>
      public static readonly EditorClassInfo OptionEditorClassInfo = new EditorClassInfo("OptionRepositoryItemCheckEdit", typeof(CheckEdit), typeof(OptionRepositoryItemCheckEdit), typeof(OptionCheckEditViewInfo), new OptionCheckEditPainter(), false);
      Devart.Shell.Controls.OptionsEditGrid optionsGrid;
      public Devart.Shell.Controls.OptionsEditGrid OptionsGrid
      {
          get { return optionsGrid; }
          set { optionsGrid = value; }
      }
  }
}
