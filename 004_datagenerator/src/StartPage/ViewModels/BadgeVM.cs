/*
 * Holds a badge's title and its System.Drawing color, and keeps a matching WPF brush in Background
 * that only SetColor can replace.
 */
using System.Windows.Media;

namespace Badges2
{
	internal class Badge
	{
		private System.Drawing.Color _color;
		private string _title;
		private Brush _background;

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		public System.Drawing.Color GetColor()
		{
			return _color;
		}

		public void SetColor(System.Drawing.Color value)
		{
			_color = value;
			// FromRgb ignores the alpha channel, so the brush is always opaque.
			Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(_color.R, _color.G, _color.B));
		}

		public Brush Background
		{
			get
			{
				return _background;
			}
			private set
			{
				_background = value;
			}
		}
	}
}
