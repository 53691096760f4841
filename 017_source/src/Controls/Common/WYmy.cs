using System.Drawing;

namespace Devart.Shell.Controls
{
	internal class WYmy
	{
		private Color backColor;

		public WYmy()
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
