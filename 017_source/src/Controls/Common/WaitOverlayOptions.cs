using System.Drawing;

namespace Devart.Shell.Controls
{
	internal class WaitOverlayOptions
	{
		private Color backColor;

		public WaitOverlayOptions()
		{
			IVisualStyleService visualStyle = ServiceManager.TryGetService<IVisualStyleService>();
			this.BackColor = visualStyle != null ? visualStyle.GetColor(SkinColors.Window) : SystemColors.Window;
		}

		public Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				this.backColor = value;
			}
		}
	}
}
