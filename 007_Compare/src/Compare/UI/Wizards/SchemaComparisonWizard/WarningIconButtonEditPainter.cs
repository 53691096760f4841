/*
 * Draws the edit's error icon with the image SchemaComparisonRepositoryItemIncludeEdit.evkc, one
 * pixel below the icon bounds' top-left corner. Nothing is drawn when those bounds are empty.
 */
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using gVDj;

namespace Devart.SytaTor.Compare.Wizards
{
    internal class WarningIconButtonEditPainter : HvGV
    {
        protected override void DrawErrorIcon(ControlGraphicsInfoArgs e)
        {
            BaseEditViewInfo viewInfo = e.ViewInfo as BaseEditViewInfo;
            if (viewInfo.ErrorIconBounds.IsEmpty)
                return;
            Point location = viewInfo.ErrorIconBounds.Location;
            location.Offset(0, 1);
            e.Cache.Graphics.DrawImage(SchemaComparisonRepositoryItemIncludeEdit.evkc, location);
        }
    }
}
