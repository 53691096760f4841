using System;
using System.Drawing;

namespace Devart.Shell.Studio
{
	public class VisualStyleService : IVisualStyleService
	{
		private VisualStyle style;

		public VisualStyleService()
			: this(VisualStyle.VsLight)
		{
		}

		public VisualStyleService(VisualStyle style)
		{
			this.style = style;
		}

		public VisualStyle Style
		{
			get { return style; }
			set
			{
				if (style != value)
				{
					style = value;
					EventHandler handler = StyleChanged;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
			}
		}

		public bool IsDark
		{
			get { return style == VisualStyle.VsDark || style == VisualStyle.OfficeDark; }
		}

		public event EventHandler StyleChanged;

		public Color GetColor(SkinColors color)
		{
			switch (color)
			{
				case SkinColors.Control:
				case SkinColors.GridGroupRow:
				case SkinColors.ColumnHeaderBackground:
				case SkinColors.ToolBarBackground:
				case SkinColors.Form:
					return SystemColors.Control;
				case SkinColors.ControlDark:
				case SkinColors.GridBorder:
				case SkinColors.DockingWindowBorder:
				case SkinColors.BorderColor:
					return SystemColors.ControlDark;
				case SkinColors.Dark:
					return SystemColors.ControlDarkDark;
				case SkinColors.GridLine:
				case SkinColors.LightLines:
				case SkinColors.ColumnHeaderHotBackground:
				case SkinColors.ToolWindowTabBackgroundDisabled:
					return SystemColors.ControlLight;
				case SkinColors.ControlText:
				case SkinColors.ColumnHeaderHotForeground:
				case SkinColors.Default:
				case SkinColors.ForeColor:
				case SkinColors.TabText:
				case SkinColors.ItemNormalFore:
				case SkinColors.MainMenuRegularColorCategory:
					return SystemColors.ControlText;
				case SkinColors.GrayText:
				case SkinColors.DisabledText:
				case SkinColors.EvenCellTextInactive:
				case SkinColors.NotApplicable:
				case SkinColors.NotesText:
				case SkinColors.NotesImageIcons:
					return SystemColors.GrayText;
				case SkinColors.Highlight:
				case SkinColors.AccentColor:
				case SkinColors.Primary:
					return SystemColors.Highlight;
				case SkinColors.HighlightText:
					return SystemColors.HighlightText;
				case SkinColors.HideSelection:
					return SystemColors.InactiveCaption;
				case SkinColors.HyperlinkText:
					return SystemColors.HotTrack;
				case SkinColors.Info:
					return SystemColors.Info;
				case SkinColors.InfoText:
					return SystemColors.InfoText;
				case SkinColors.Menu:
					return SystemColors.Menu;
				case SkinColors.MenuText:
					return SystemColors.MenuText;
				case SkinColors.Window:
					return SystemColors.Window;
				case SkinColors.WindowText:
				case SkinColors.Auto:
				case SkinColors.GridText:
				case SkinColors.EvenCellText:
					return SystemColors.WindowText;
				case SkinColors.ActiveCaption:
					return SystemColors.ActiveCaption;
				case SkinColors.TextHighlightColor:
				case SkinColors.SearchHighlight:
					return Color.FromArgb(255, 240, 120);
				case SkinColors.Green:
				case SkinColors.Success:
					return Color.FromArgb(56, 138, 52);
				case SkinColors.SuccessText:
				case SkinColors.Green3:
					return Color.Green;
				case SkinColors.LightGreen:
					return Color.FromArgb(204, 238, 204);
				case SkinColors.Red:
				case SkinColors.Error:
					return Color.FromArgb(209, 52, 56);
				case SkinColors.ErrorText:
				case SkinColors.Red3:
					return Color.DarkRed;
				case SkinColors.LightRed:
					return Color.FromArgb(250, 210, 210);
				case SkinColors.Blue:
				case SkinColors.DgColor1:
					return Color.FromArgb(0, 122, 204);
				case SkinColors.LightBlue:
				case SkinColors.DgColor2:
					return Color.FromArgb(204, 228, 247);
				case SkinColors.Orange:
				case SkinColors.Warning:
				case SkinColors.Orange3:
					return Color.FromArgb(242, 140, 40);
				case SkinColors.WarningText:
				case SkinColors.DarkOrange:
					return Color.DarkOrange;
				case SkinColors.LightOrange:
					return Color.FromArgb(255, 228, 190);
				case SkinColors.Purple:
					return Color.Purple;
				case SkinColors.LightPurple:
					return Color.Plum;
				case SkinColors.Yellow:
					return Color.Gold;
				case SkinColors.Teal3:
					return Color.Teal;
				case SkinColors.Gray:
				case SkinColors.ColorfulGray:
					return Color.Gray;
				case SkinColors.LightDarkGray:
				case SkinColors.DbhNorm4:
					return Color.DarkGray;
				case SkinColors.Standard:
					return Color.FromArgb(0, 149, 215);
				case SkinColors.Professional:
					return Color.FromArgb(224, 76, 6);
				case SkinColors.Enterprise:
					return Color.FromArgb(189, 30, 45);
				case SkinColors.Express:
					return Color.FromArgb(56, 138, 52);
				default:
					return SystemColors.ControlText;
			}
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}
	}
}
