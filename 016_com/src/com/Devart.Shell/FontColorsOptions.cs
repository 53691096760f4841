namespace Devart.Shell
{
	public class FontColorsOptions : EditorStylesOptionsControl
	{
		public override bool CanResetPageDefaults
		{
			get { return true; }
		}
	}
}
