/*
 * A user control base that scales by font and, once its window handle exists outside the designer,
 * follows the visual style service so subclasses can react to styles through OnVisualStyleChanged.
 * The subscription handle from the service manager is kept and disposed with the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;

using Devart.Shell.UI;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// </summary>
	public class ScalableControl : XtraUserControl
	{
		IDisposable disposable;

		/// <summary>
		/// Initializes a new instance of the ScalableControl class.
		/// </summary>
		public ScalableControl()
		{
			// Declares the 6x13 base font size the layout was designed at, so font scaling is
			// measured against it.
			AutoScaleDimensions = new SizeF(6, 13);
			AutoScaleMode = AutoScaleMode.Font;
			Font = VisualStyleConstants.FontUI;
		}

		public bool ScaleControls { get; set; }

		public bool UseCustomActiveControlTracking { get; set; }

		/// <summary>
		/// Gets whether the control is being hosted in the designer.
		/// </summary>
		public bool IsDesignerHosted
		{
			get
			{
				if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) // VS2005 bug
					return true;
				// Walks up the parent chain so a control inside a designer-hosted parent also
				// counts as hosted.
				for (Control ctrl = this; ctrl != null; ctrl = ctrl.Parent)
					if (ctrl.Site != null && ctrl.Site.DesignMode)
						return true;
				return false;
			}
		}

		/// <summary>
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && disposable != null)
				disposable.Dispose();
			base.Dispose(disposing);
		}

		#region Visual style
		/// <summary>
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// Returns early so no service subscription is made at design time.
			if (IsDesignerHosted)
				return;

			disposable = ServiceManager.DoWhenServiceCreated<IVisualStyleService>(
				new Action<IVisualStyleService>(visualStyleServiceCreated),
				new Action<IVisualStyleService>(visualStyleServiceDisposed));

			EditorsUtils.FixPopupMenuImages(this);
		}

		/// <summary>
		/// </summary>
		protected virtual void OnVisualStyleChanged(IVisualStyleService styleService)
		{
		}

		void styleServiceStyleChanged(object sender, EventArgs e)
		{
			OnVisualStyleChanged((IVisualStyleService)sender);
		}

		void visualStyleServiceCreated(IVisualStyleService styleService)
		{
			styleService.StyleChanged += new EventHandler(styleServiceStyleChanged);
			// Calls the hook once right away so the current style is applied without waiting for a
			// StyleChanged event.
			OnVisualStyleChanged(styleService);
		}

		void visualStyleServiceDisposed(IVisualStyleService styleService)
		{
			// A new delegate still unsubscribes, because delegate equality compares target and
			// method.
			styleService.StyleChanged -= new EventHandler(styleServiceStyleChanged);
		}
		#endregion
	}
}
