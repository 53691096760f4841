using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Drawing;
using Devart.Shell.Controls;


namespace Devart.SytaTor.Compare.Wizards
{
	// Custom class for an editor painter.
	class DisabledStateCheckEditPainter : CheckEditPainter
	{
		// Override the DrawCheck method to customize how an editor's check box is drawn.
		protected override void DrawCheck(ControlGraphicsInfoArgs args)
		{
			var viewInfo = (DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo)args.ViewInfo;
			// Values that are not ICheckable give null here and draw normally.
			var checkable = viewInfo.EditValue as ICheckable;

			if (checkable != null && !checkable.Enabled)
			{
				// Set before the base draw so the box renders greyed out; any other value keeps
				// the state already computed.
				viewInfo.CheckInfo.State = ObjectState.Disabled;
			}

			// Calling the DrawCheck method
			base.DrawCheck(args);
		}
	}
}
