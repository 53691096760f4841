/*
 * Builds and shows a borderless modal About dialog from the values in an AboutFormInitParameters.
 * Show creates the form, gets the owner window from the window service, and runs the form modally.
 * The constructor lays out an outer three-row table. The about image spans every row of column 0.
 * Column 1 holds a 13-row details table, a separator line and a button strip. Optional rows are
 * added only when their parameter strings are non-empty. A pen made from the skin's light-lines
 * color draws a one-pixel frame in OnPaint and is disposed with the form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Devart.Shell.Common.Interfaces;
using Devart.Shell.Common.Utils;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors;
using Image = System.Drawing.Image;

namespace Devart.Shell.Controls
{
	public class AboutForm : SizeableDialog
	{
		/// <summary>
		/// Created once in the constructor and shared by OnPaint. Dispose releases it, so it must
		/// not be used after the form is disposed.
		/// </summary>
		private readonly Pen pen;

		/// <summary>
		/// The constructor is private, so this static method is how the dialog is created here.
		/// ShowDialog blocks until the user closes the form.
		/// </summary>
		public static void Show ( ref AboutFormInitParameters parameters )
		{
			// use ServiceManager here to get reference to the owner directly from the host application
			var form = new AboutForm ( ref parameters );
			var owningWindow = ServiceManager.GetService<IWindowService> ();
			// The host's DialogOwner becomes the parent, so CenterParent centers the dialog over
			// the host application.
			form.ShowDialog ( owningWindow.DialogOwner );
		}

		private AboutForm ( ref AboutFormInitParameters parameters )
		{
			Name = "AboutForm";
			// The resource text is a format string that receives ProductTitle as its argument.
			Text = string.Format ( ControlsRes.AboutForm_this_Text, parameters.ProductTitle );
			FormBorderStyle = FormBorderStyle.None;
			SizeGripStyle   = SizeGripStyle.Hide;
			ShowInTaskbar   = false;
			StartPosition   = FormStartPosition.CenterParent;

			// AutoSize lets the form grow beyond the 480x130 starting client size to fit the
			// tables built below.
			AutoSize           = true;
			ClientSize         = new Size ( 480, 130 );

			// configuring controls appearance
			Version version    = parameters.ProductInfo.Version;

			IVisualStyleService visualStyleService = ServiceManager.GetService<IVisualStyleService> ();
			pen = new Pen ( visualStyleService.GetColor ( SkinColors.LightLines ) );

			SuspendLayout();

			var tlpViewport = new DTableLayoutPanel
			{
				Name = "tlpViewport",
			};

			tlpViewport.SuspendLayout();

			// Column 1 is set to 100 percent, so the text column takes the width left over after
			// the image column.
			tlpViewport.InitColumnStyles( 2, (1, new ColumnStyle( SizeType.Percent, 100 )) );
			// There are three rows: the details table (row 0, which stretches), the separator line
			// and the buttons.
			tlpViewport.InitRowStyles( 3, (0, new RowStyle( SizeType.Percent, 100 )) );

			var pbAboutImage = new PictureBox
			{
				Dock      = DockStyle.Fill,
				Name      = "pbAboutImage",
				Margin    = Padding.Empty,
				BackColor = Color.FromArgb ( 43, 43, 45 ),
				Image     = parameters.AboutImage ?? GetAboutBoxImage ( GetType ().Assembly )
			};

			// The minimum size is fixed to the image's preferred size, so layout cannot shrink the
			// picture column.
			pbAboutImage.MinimumSize = pbAboutImage.Size = pbAboutImage.GetPreferredSize ( Size.Empty );
			// A custom handler draws the image scaled for the display DPI.
			pbAboutImage.Paint       += OnAboutImagePicturePaint;

			tlpViewport.SetRowSpan ( pbAboutImage, 3 );
			tlpViewport.Controls.Add ( pbAboutImage, 0, 0 );

			var tlpAbout = new DTableLayoutPanel
			{
				Name        = "tlpAbout",
				RowCount    = 13,
				ColumnCount = 3,
				Padding     = new Padding ( 4 )
			};

			tlpAbout.SuspendLayout ();
			tlpAbout.InitColumnStyles ( 3, (2, new ColumnStyle ( SizeType.Percent, 100 )) );
			tlpAbout.InitRowStyles ( 13, (10, new RowStyle ( SizeType.Percent, 100 )) );

			// The " 32-bit" suffix is added only when the IDE is the old VS type and WinUtils
			// reports WOW64.
			var lbProductName = new DLabelControl
			{
				Name = "lbProductName",
				Text = ServiceManager.Shell.IdeType == IdeType.VsOld && WinUtils.IsWow64()
					? string.Concat( parameters.ProductFullName, " 32-bit" )
					: parameters.ProductFullName,
				Font = new Font ( "Arial", 15.25F, FontStyle.Regular, GraphicsUnit.Point )
			};
			WinUtils.FixFPU();

			tlpAbout.SetColumnSpan ( lbProductName, 3 );
			tlpAbout.Controls.Add ( lbProductName.Indent( top:2, left:2 ), 0, 0 );

			// Row 1 needs both an Edition and a usage restriction. If either is empty, the row
			// gets no control.
			if (!string.IsNullOrEmpty(parameters.Edition) && !string.IsNullOrEmpty(parameters.ProductUsageRestriction))
			{
				var lbUsageRestriction = new DLabelControl
				{
					Name      = "lbUsageRestriction",
					ForeColor = visualStyleService.GetColor ( SkinColors.Blue ),
					Text      = parameters.ProductUsageRestriction
				};

				tlpAbout.SetColumnSpan ( lbUsageRestriction, 3 );
				tlpAbout.Controls.Add ( lbUsageRestriction.Indent( left: 2 ), 0, 1 );
			}

			// The same Evaluation check also decides whether the order link in row 8 is added.
			if (!string.IsNullOrEmpty(parameters.Evaluation))
			{
				var lbLaysense = new DLabelControl
				{
					Name      = "lbLaysense",
					ForeColor = visualStyleService.GetColor ( SkinColors.Blue ),
					Text      = parameters.Evaluation
				};
				tlpAbout.SetColumnSpan ( lbLaysense, 3 );
				tlpAbout.Controls.Add ( lbLaysense.Indent(left:2), 0, 2 );
			}

			tlpAbout.Controls.Add ( new DLabelControl { Name = "lbEdition", Text = ControlsRes.AboutForm_lbEdition_Text }.Indent ( top: 2, left: 2 ), 0, 3 );
			// A read-only, borderless editor is used, so the edition text can be selected but is
			// skipped by Tab.
			var lbEditionText = new DTextEdit
			{
				Name       = "lbEditionText",
				Text       = parameters.Edition,
				BackColor  = BackColor,
				TabStop    = false,
				ReadOnly   = true,
				Properties = { BorderStyle = BorderStyles.NoBorder }
			};
			tlpAbout.SetColumnSpan  ( lbEditionText, 2 );
			tlpAbout.Controls.Add   ( lbEditionText.Indent ( top:2 ).Stick ( AnchorStyles.Left ), 1, 3 );

			tlpAbout.Controls.Add ( new DLabelControl { Name = "lbVersion", Text = ControlsRes.AboutForm_lbVersion_Text }.Indent ( left:2 ), 0, 4 );
			var  lbVersionText = new DTextEdit
			{
				Name        = "lbVersionText",
				TabStop     = false,
				BackColor   = BackColor,
				Text        = version.Revision > 0
					? string.Join ( ".", version.Major, version.Minor, version.Build, version.Revision )
					: string.Join ( ".", version.Major, version.Minor, version.Build ).ToString()
			};
			// The editor is sized to its text so that, anchored left, it does not fill the cell.
			lbVersionText.Width = lbVersionText.CalcBestSize().Width;
			( lbVersionText.Properties.AllowFocused, lbVersionText.Properties.BorderStyle, lbVersionText.Properties.ReadOnly ) = ( false, BorderStyles.NoBorder, true );
			lbVersionText.Stick ( AnchorStyles.Left );
			tlpAbout.Controls.Add ( lbVersionText, 1, 4 );

			if (!string.IsNullOrEmpty(parameters.Status))
			{
				// The status badge sits in column 2 of the version row, upper-cased, as white text
				// on the menu-category color.
				tlpAbout.Controls.Add ( new DLabelControl { Name = "lbBuildType", ForeColor = Color.White, BackColor = visualStyleService.GetColor(SkinColors.MainMenuRegularColorCategory), Text = parameters.Status.ToUpper (), Padding  = new Padding ( 4, 0, 4, 0 ) }, 2, 4 );
			}

			tlpAbout.Controls.Add ( new DLabelControl { Name = "lbWeb", Text = ControlsRes.AboutForm_lbWeb_Text }.Indent ( left:2 ), 0, 5);
			var lbWebAddress = new DHyperLinkEdit
			{
				Name        = "lbWebAddress",
				TabStop     = false,
				Text        = parameters.ProductPage,
				BackColor   = BackColor
			};
			( lbWebAddress.Properties.AllowFocused, lbWebAddress.Properties.BorderStyle, lbWebAddress.Properties.ReadOnly ) = 
				( false, BorderStyles.NoBorder, true );
			// Text holds the link target, and Caption is the visible text shown in its place.
			lbWebAddress.Properties.Caption = ControlsSR.VisitProductPage;
			tlpAbout.SetColumnSpan ( lbWebAddress, 2 );
			tlpAbout.Controls.Add ( lbWebAddress.Stick ( AnchorStyles.Left ), 1, 5 );

			tlpAbout.Controls.Add ( new DLabelControl { Name = "lbSupport", Text = ControlsRes.AboutForm_lbSupport_Text }.Indent ( left:2 ), 0, 6);
			var lbSupportAddress = new DHyperLinkEdit
			{
				Name        = "lbSupportAddress",
				TabStop     = false,
				Text        = parameters.Support,
				BackColor   = BackColor
			};
			( lbSupportAddress.Properties.AllowFocused, lbSupportAddress.Properties.BorderStyle, lbSupportAddress.Properties.ReadOnly ) = 
				( false, BorderStyles.NoBorder, true );
			lbSupportAddress.Properties.Caption = ControlsSR.VisitSupportPage;
			tlpAbout.SetColumnSpan ( lbSupportAddress, 2 );
			tlpAbout.Controls.Add ( lbSupportAddress.Stick ( AnchorStyles.Left ), 1, 6 );

			if (!string.IsNullOrEmpty(parameters.ForumAddress))
			{
				var lbForumAddress = new DHyperLinkEdit
				{
					BackColor   = BackColor,
					Name        = "lbForumAddress",
					TabStop     = false,
					Text        = parameters.ForumAddress,
				};
				( lbForumAddress.Properties.AllowFocused, lbForumAddress.Properties.BorderStyle, lbForumAddress.Properties.Caption, lbForumAddress.Properties.ReadOnly ) = 
					( false, BorderStyles.NoBorder, ControlsSR.VisitOnlineForum, true );

				tlpAbout.SetColumnSpan ( lbForumAddress, 2 );
				// The forum link takes row 7 only when an address is given. Otherwise the row
				// stays empty.
				tlpAbout.Controls.Add ( lbForumAddress.Stick ( AnchorStyles.Left ), 1, 7);
			}

			if (!string.IsNullOrEmpty(parameters.Evaluation))
			{
				// The order link's target is AdditionalInfo, not a page address. It has no column
				// span, so it occupies column 1 only.
				var lbOrder = new DHyperLinkEdit
				{
					Name      = "lbOrder",
					TabStop   = false,
					Text      = parameters.AdditionalInfo,
					Properties =
					{
						Caption   = ControlsRes.AboutForm_lbOrder_Text,
						AllowFocused = false,
		  				BorderStyle  = BorderStyles.NoBorder,
		  				ReadOnly     = true
					}
				};
				tlpAbout.Controls.Add ( lbOrder.Stick ( AnchorStyles.Left ), 1, 8 );
			}
			if (!string.IsNullOrEmpty(parameters.VisualStudioGalleryLink))
			{
				var lbVisualStudioGalleryLink = new DHyperLinkEdit
				{
					Name      = "lbVisualStudioGalleryLink",
					TabStop   = false,
					Text      = parameters.VisualStudioGalleryLink,
					Properties =
					{
						AllowFocused = false,
		  				BorderStyle  = BorderStyles.NoBorder,
		  				ReadOnly     = true,
						Caption      = ControlsRes.AboutForm_lbVisualStudioGalleryLink_Text
					}
				};

				tlpAbout.SetColumnSpan ( lbVisualStudioGalleryLink, 2 );
				tlpAbout.Controls.Add ( lbVisualStudioGalleryLink.Stick ( AnchorStyles.Left ), 1, 9);
			}

			var lbCopyright = new DLabelControl 
			{
				Name = "lbCopyright",
				Text = parameters.Copyright
			};
			tlpAbout.SetColumnSpan ( lbCopyright, 3 );
			tlpAbout.Controls.Add(lbCopyright.Indent(top: 2, left: 2), 0, 11);

			var lbCopyrightWarning = new DLabelControl ( true )
			 {
				Name = "lbCopyrightWarning",
				Text = ControlsRes.AboutForm_lbWarning_Text,
				Font = new Font( VisualStyleConstants.FontUI.FontFamily, 7, FontStyle.Regular, GraphicsUnit.Point)
			};
			WinUtils.FixFPU();
			tlpAbout.SetColumnSpan ( lbCopyrightWarning, 3 );
			tlpAbout.Controls.Add ( lbCopyrightWarning.Indent( left: 2 ), 0, 12);

			// ResumeLayout(false) skips an immediate layout pass. The form's final ResumeLayout
			// lays everything out together.
			tlpAbout.ResumeLayout( false );

			var btClose = new DSimpleButton
			{
				Anchor       = AnchorStyles.Right,
				DialogResult = DialogResult.OK,
				Name         = "btClose",
				Text         = ControlsRes.AboutForm_btOk_Text
			};
			var btViewSystemInfo = new DSimpleButton
			{
				Anchor = AnchorStyles.Right,
				Name   = "btViewSystemInfo",
				Text   = ControlsRes.AboutForm_btViewSysInfo_Text
			};
			// The version travels to ServiceManager.HandleException inside a
			// ShowSystemInfoException, and that is how system info is displayed.
			btViewSystemInfo.Click += ( sender, args ) => ServiceManager.HandleException ( this, new ShowSystemInfoException(version) );

			tlpViewport.Controls.Add ( tlpAbout, 1, 0 );
			// The one-pixel separator line in row 1 divides the details from the buttons.
			tlpViewport.Controls.Add ( new LineControl { Height = 1, Dock = DockStyle.Bottom, Margin = Padding.Empty }, 1, 1 );

			var tlpButtons = new DTableLayoutPanel
			{
				Dock = DockStyle.Bottom,
				Name = "tlpButtons",
				ColumnCount = 2,
				RowCount = 1,
				Padding = Paddings.DefaultPadding
			};

			tlpButtons.SuspendLayout ();
			tlpButtons.RowStyles.Add ( new RowStyle() );
			// Column 0 stretches. Both buttons are anchored right, so the system-info button sits
			// beside Close at the right edge.
			tlpButtons.ColumnStyles.Add ( new ColumnStyle ( SizeType.Percent, 100 ) );
			tlpButtons.ColumnStyles.Add ( new ColumnStyle() );
			tlpButtons.Controls.Add ( btViewSystemInfo, 0, 0 );
			tlpButtons.Controls.Add ( btClose, 1, 0 );
			tlpButtons.ResumeLayout ( false );

			tlpViewport.Controls.Add ( tlpButtons, 1, 2 );

			// Close serves as both the Enter and Esc button and returns DialogResult.OK.
			AcceptButton = CancelButton = btClose;
			tlpViewport.ResumeLayout ( false );
			Controls.Add ( tlpViewport );
			// The scaling settings are assigned after all controls are added and before the final
			// ResumeLayout performs layout.
			AutoScaleMode      = AutoScaleMode.Font;
			AutoScaleDimensions = new SizeF ( 6F, 13F );
			ResumeLayout ();
			// Close gets the initial focus, so pressing Enter or Space at once closes the dialog.
			btClose.Select ();
		}

		protected override void Dispose ( bool disposing )
		{
			if ( disposing )
			{
				pen.Dispose ();
			}
			base.Dispose ( disposing );
		}
		/// <summary>
		/// The empty override skips the base scale-mode setup. The constructor sets AutoScaleMode
		/// and AutoScaleDimensions itself.
		/// </summary>
		protected override void InitScaleMode() 
		{
		}
		/// <summary>
		/// Setting Handled before calling the base stops the help request from going on to parent
		/// help handling.
		/// </summary>
		protected override void OnHelpRequested ( System.Windows.Forms.HelpEventArgs e )
		{
			e.Handled = true;
			base.OnHelpRequested ( e );
		}
		protected override void OnPaint ( PaintEventArgs e )
		{
			base.OnPaint ( e );
			// Width-1 and Height-1 keep the frame inside the form. For a 480-pixel-wide form, the
			// frame runs from x=0 to x=479.
			e.Graphics.DrawRectangle ( pen, 0, 0, Width - 1, Height - 1 );
		}
		/// <summary>
		/// Returns the first manifest resource whose lower-cased name contains "about", decoded as
		/// an image. It returns null when no name matches or decoding fails.
		/// </summary>
		private static Image GetAboutBoxImage ( Assembly assembly )
		{
			string[] resourceNames = assembly.GetManifestResourceNames ();
			string resourceName = string.Empty;
			foreach ( string currentResourceName in resourceNames )
			{
				if ( currentResourceName.ToLower ().Contains ( "about" ) )
				{
					resourceName = currentResourceName;
					break;
				}
			}
				
			Image bitmap;
			try
			{
				// If the resource stream cannot be read or decoded, the exception is caught below
				// and null is returned.
				bitmap = ! string.IsNullOrEmpty ( resourceName ) ?
					Image.FromStream ( assembly.GetManifestResourceStream ( resourceName ) ) :
					null;
			}
			catch 
			{
				return null;
			}
			return bitmap;
		}

		/// <summary>
		/// The image is redrawn scaled by DpiX/96 with bicubic interpolation. For example, a
		/// 200-pixel-wide image at 144 DPI is drawn 300 pixels wide. The height also uses DpiX.
		/// </summary>
		private void OnAboutImagePicturePaint ( object sender, PaintEventArgs args )
		{
			var pbAboutImage = (PictureBox) sender;
			// With no image there is nothing to draw, so the handler returns early.
			if ( pbAboutImage.Image == null )
				return;
			Graphics graphics = args.Graphics;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.DrawImage (
				pbAboutImage.Image, 
				0, 
				0, 
				pbAboutImage.Image.Width * graphics.DpiX / 96, 
				pbAboutImage.Image.Height * graphics.DpiX / 96);
		}
	}
}
