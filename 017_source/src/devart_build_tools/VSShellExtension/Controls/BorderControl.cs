/*
 * A non-focusable control that repaints its background with the skin's light-lines color whenever
 * the visual style changes.
 */
using DevExpress.Skins;
using Devart.Shell.Common.Interfaces;

namespace Devart.Shell.Controls
{
	public class BorderControl : ScalableControl
	{
		public BorderControl ()
		{
			TabStop = false;
		}

		protected override void OnVisualStyleChanged ( IVisualStyleService styleService )
		{
			BackColor = styleService.GetColor ( SkinColors.LightLines );
		}
	}
}
