using System;
using DevExpress.XtraEditors;

namespace Devart.Shell.Controls
{
	/// <summary>
	///		Simple descendant from the SplitContainerControl class overriding
	///   the size setting.
	/// </summary>
	public class CustomSplitContainer: SplitContainerControl
	{
		/// <summary>
		///		Overridden. Resets the SplitRatio property when the splitter is moved
		///   other than by a size change of the control.
		/// </summary>
		protected override void OnSplitterPositionChanged() {
			base.OnSplitterPositionChanged();
			if (this.isAdjusting) 
				return;

			// A move not caused by resizing clears the ratio, so later resizes keep that position.
			this.SplitRatio = 0;
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);

			if (this.SplitRatio != 0) {
				// Stops OnSplitterPositionChanged from clearing the ratio during this move.
				this.isAdjusting = true;
				try {
					// E.g. ratio 0.25 on width 803 gives 201.
					this.SplitterPosition = (int)Math.Round(this.Horizontal ? this.ClientSize.Width * this.SplitRatio : this.ClientSize.Height * this.SplitRatio);
				} finally {
					this.isAdjusting = false;
				}
			}
		}

		bool isAdjusting;
		float splitRatio;
		/// <summary>
		///		Gets or sets the calculated ratio which defines position of the splitter
		///   according to the change in size.
		/// </summary>
		public float SplitRatio {
			get { return this.splitRatio; }
			set { this.splitRatio = value; }
		}
	}
}
