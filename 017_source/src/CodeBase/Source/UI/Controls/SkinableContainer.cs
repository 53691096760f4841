using System;
using DevExpress.XtraEditors;

namespace Devart.Shell.Controls
{
	public class SkinableContainer : XtraUserControl
	{
		private IVisualStyleService styleService;

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			styleService = ServiceManager.TryGetService<IVisualStyleService>();
			if (styleService != null)
			{
				styleService.StyleChanged += StyleService_StyleChanged;
				OnDefaultStyleChanged(styleService);
			}
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (styleService != null)
				styleService.StyleChanged -= StyleService_StyleChanged;
			styleService = null;
			base.OnHandleDestroyed(e);
		}

		protected virtual void OnDefaultStyleChanged(IVisualStyleService service)
		{
		}

		private void StyleService_StyleChanged(object sender, EventArgs e)
		{
			OnDefaultStyleChanged(styleService);
		}
	}
}
