/*
 * Supplies a popup provider whose popup window is a new SimpleHintPopupForm on each creation.
 */
namespace Devart.SytaTor.Compare {
	using DevExpress.Utils;
	using Devart.Shell;
	using Devart.SytaTor.Controls;

	internal class HintPopupProvider : FormPopupProvider
	{
		protected override ShowPopupWindowForm CreatePopupWindow()
		{
			return new SimpleHintPopupForm();
		}
	}
}
