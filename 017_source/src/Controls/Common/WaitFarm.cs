/*
 * Shows a DevExpress wait form that hosts one s5xp control and resizes the form to that control
 * plus the form's padding whenever the control's size changes. Hyperlink clicks that the control
 * reports are raised again through DescriptionLinkClick. Caption, Description and SetButtons pass
 * straight through to the hosted control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using QeIB;
namespace Devart.Shell.Controls
{
	public class WaitForm : DevExpress.XtraWaitForm.WaitForm
	{
		private IContainer components;

		private s5xp waitControl;

		public WaitForm()
		{
			this.InitializeComponent();
			this.waitControl.v5x5(SkinColors.ControlText);
			this.waitControl.u5xH(SkinColors.DisabledText);
			this.waitControl.z5xa(new HyperlinkClickEventHandler(this.OnDescriptionLinkClick));
			// Zero closing delay and no fades make the form appear and disappear at once.
			base.Properties.ClosingDelay = 0;
			base.Properties.UseFadeInEffect = false;
			base.Properties.UseFadeOutEffect = false;
		}
		
		public string Caption
		{
			get
			{
				return this.waitControl.B5xd();
			}
			set
			{
				this.waitControl.g5xh(value);
			}
		}

		public string Description
		{
			get
			{
				return this.waitControl.S5xL();
			}
			set
			{
				this.waitControl.l5xX(value);
			}
		}
		
		public void SetButtons(string[] buttons)
		{
			this.waitControl.a5xA(buttons);
		}

		public event HyperlinkClickEventHandler DescriptionLinkClick;

		private void OnDescriptionLinkClick(object sender, HyperlinkClickEventArgs e)
		{
			// The handler is copied to a local first, so an unsubscribe between the null check and
			// the call cannot leave a null delegate to invoke.
			HyperlinkClickEventHandler hyperlinkClickEventHandler = this.DescriptionLinkClick;
			if (hyperlinkClickEventHandler != null)
			{
				hyperlinkClickEventHandler(sender, e);
			}
		}

		private void OnWaitControlSizeChanged(object sender, EventArgs e)
		{
			// With the form's 1-pixel padding, a 229x59 control sits at (1,1) and the form becomes
			// 231x61.
			this.waitControl.Location = new System.Drawing.Point(base.Padding.Left, base.Padding.Top);
			base.Width = this.waitControl.Width + base.Padding.Left + base.Padding.Right;
			base.Height = this.waitControl.Height + base.Padding.Top + base.Padding.Bottom;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.waitControl = new s5xp();
			this.SuspendLayout();
			this.waitControl.p5x7(true);
			this.waitControl.AutoSize = true;
			this.waitControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.waitControl.Cursor = Cursors.WaitCursor;
			this.waitControl.J5xU(false);
			this.waitControl.Location = new Point(1, 1);
			this.waitControl.Margin = new Padding(0);
			this.waitControl.Name = "waitControl";
			this.waitControl.Padding = new Padding(15);
			this.waitControl.Size = new Size(229, 59);
			this.waitControl.TabIndex = 3;
			this.waitControl.SizeChanged += new EventHandler(this.OnWaitControlSizeChanged);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(223, 65);
			base.Controls.Add(this.waitControl);
			base.Name = "WaitForm";
			base.Padding = new Padding(1);
			base.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
