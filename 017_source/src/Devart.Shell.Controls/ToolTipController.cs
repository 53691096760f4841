/*
 * Carries tooltip state: a WinForms timer subclass holds a TooltipInfoEx value, which pairs the
 * display text with an IHierarchy node, so the code handling the timer can read what to show and
 * for which node.
 */
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	internal class TooltipControllerEx : System.Windows.Forms.Timer
	{
		private TooltipInfoEx _info;
		public TooltipControllerEx(System.ComponentModel.IContainer container) : base(container)
		{
		}
		public TooltipInfoEx Info
		{
			get { return _info; }
			set { _info = value; }
		}
	}
	internal struct TooltipInfoEx
	{
		public static readonly TooltipInfoEx Empty;
		public string Text;
		public Devart.Shell.IHierarchy Node;
		static TooltipInfoEx()
		{
			// Empty has an empty text and a null node, while a default-constructed struct has a
			// null Text.
			Empty = new TooltipInfoEx(string.Empty, null);
		}
		public TooltipInfoEx(string text, Devart.Shell.IHierarchy node)
		{
			this.Text = text;
			this.Node = node;
		}
	}
}
