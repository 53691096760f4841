using System;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare
{
	public class FixedSplitContainer : SplitContainer
	{
		/// <summary>
		/// SplitContainer created ArgumentOutOfRangeException.
		/// The exception occur when source code try process property Panel2MinSize
		/// It possible when Handle not created and Panel2 is visible
		/// The solution invoke similar code in BeginInvoke
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			if (IsHandleCreated)
			{
				base.BeginInvoke(new MethodInvoker(() => base.OnSizeChanged(e)));
				return;
			}
			base.OnResize(e);
		}
	}
}
