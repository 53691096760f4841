/*
 * Hosts the manual activation steps. A read-only memo shows the activation request bound from the
 * view model, two buttons copy or save that request, and a third loads a license file. Each button
 * hands off to a command taken from the view model. The constructor builds the layout and then
 * replaces the designer texts with TrialRes resource strings. SetViewModel must supply a model
 * before any button is clicked, because the handlers use the stored model directly.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using DevExpress.Utils;
using ActivationViewModel = LicenseModels.LicenseInfoViewModel;
namespace ManualActivation
{
	internal class ManualActivationControl : ScalableControl
	{
		/// <summary>
		/// Model whose commands the buttons run; null until SetViewModel supplies one.
		/// </summary>
		private ActivationViewModel context;
		private IContainer components;
		private System.Windows.Forms.TableLayoutPanel tlpLayout;
		private DevExpress.XtraEditors.LabelControl lbStep1;
		private DevExpress.XtraEditors.MemoEdit edActivationRequest;
		private DevExpress.XtraEditors.LabelControl lbStep2;
		private DevExpress.XtraEditors.SimpleButton btCopy;
		private DevExpress.XtraEditors.SimpleButton btSave;
		private DevExpress.XtraEditors.SimpleButton btLoad;
		public ManualActivationControl()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it overwrites the texts and tooltips the
			// designer code has just set.
			InitializeNonDesignerCode();
		}
		public ActivationViewModel GetViewModel()
		{
			return context;
		}
		public void SetViewModel(ActivationViewModel value)
		{
			if (context != value)
			{
				context = value;
				// Binds the memo's Text to the model's ActivationRequest, so the request appears
				// without handler code; the guard above skips this when the same model is set
				// again.
				edActivationRequest.DataBindings.Add("Text", context, "ActivationRequest");
			}
		}
		private void btCopy_Click(object sender, EventArgs e)
		{
			// Requires a model from SetViewModel; the copy, save and load handlers all dereference
			// context.
			context.GetCopyToClipboardCommand().Execute(null);
		}
		private void btSave_Click(object sender, EventArgs e)
		{
			context.GetSaveToFileCommand().Execute(null);
		}
		private void btLoad_Click(object sender, EventArgs e)
		{
			context.GetLoadFromFileCommand().Execute(null);
		}
		private void lbStep1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			// Opens the href target of the HTML-enabled step 1 label, as passed in the click
			// arguments.
			MiscUtils.OpenLinkNewWindow(e.Link);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ManualActivationControl));
			tlpLayout = new System.Windows.Forms.TableLayoutPanel();
			lbStep1 = new DevExpress.XtraEditors.LabelControl();
			edActivationRequest = new DevExpress.XtraEditors.MemoEdit();
			lbStep2 = new DevExpress.XtraEditors.LabelControl();
			btCopy = new DevExpress.XtraEditors.SimpleButton();
			btSave = new DevExpress.XtraEditors.SimpleButton();
			btLoad = new DevExpress.XtraEditors.SimpleButton();
			tlpLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(edActivationRequest.Properties)).BeginInit();
			SuspendLayout();
			tlpLayout.AutoSize = true;
			tlpLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			tlpLayout.ColumnCount = 2;
			tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			tlpLayout.Controls.Add(lbStep1, 0, 0);
			tlpLayout.Controls.Add(edActivationRequest, 0, 1);
			tlpLayout.Controls.Add(lbStep2, 0, 3);
			tlpLayout.Controls.Add(btCopy, 0, 2);
			tlpLayout.Controls.Add(btSave, 1, 2);
			tlpLayout.Controls.Add(btLoad, 0, 4);
			tlpLayout.Dock = System.Windows.Forms.DockStyle.Top;
			tlpLayout.Location = new System.Drawing.Point(0, 0);
			tlpLayout.Name = "tlpLayout";
			tlpLayout.RowCount = 5;
			tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			tlpLayout.Size = new System.Drawing.Size(320, 267);
			tlpLayout.TabIndex = 0;
			lbStep1.AllowHtmlString = true;
			lbStep1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lbStep1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			lbStep1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			tlpLayout.SetColumnSpan(lbStep1, 2);
			lbStep1.Cursor = System.Windows.Forms.Cursors.Hand;
			lbStep1.Location = new System.Drawing.Point(0, 0);
			lbStep1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			lbStep1.Name = "lbStep1";
			lbStep1.Size = new System.Drawing.Size(320, 26);
			lbStep1.TabIndex = 0;
			lbStep1.Text = "Copy the text in the box below and paste it into the <href=http://activation.example/activate-product.html>http://activation.example/activate-product.html</href>";
			lbStep1.HyperlinkClick += lbStep1_HyperlinkClick;
			tlpLayout.SetColumnSpan(edActivationRequest, 2);
			edActivationRequest.Dock = System.Windows.Forms.DockStyle.Fill;
			edActivationRequest.Location = new System.Drawing.Point(0, 34);
			edActivationRequest.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			edActivationRequest.Name = "edActivationRequest";
			edActivationRequest.Properties.ReadOnly = true;
			edActivationRequest.Size = new System.Drawing.Size(320, 130);
			edActivationRequest.TabIndex = 1;
			edActivationRequest.UseOptimizedRendering = true;
			lbStep2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lbStep2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			tlpLayout.SetColumnSpan(lbStep2, 2);
			lbStep2.Location = new System.Drawing.Point(0, 223);
			lbStep2.Margin = new System.Windows.Forms.Padding(0, 32, 0, 8);
			lbStep2.Name = "lbStep2";
			lbStep2.Size = new System.Drawing.Size(320, 13);
			lbStep2.TabIndex = 0;
			lbStep2.Text = "Upload the license file that you got on the Manual Activation Page.";
			btCopy.Location = new System.Drawing.Point(0, 168);
			btCopy.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			btCopy.Name = "btCopy";
			btCopy.Size = new System.Drawing.Size(120, 23);
			btCopy.TabIndex = 2;
			btCopy.Text = "Copy &To Clipboard";
			btCopy.ToolTip = "Copy activation request to clipboard";
			btCopy.Click += btCopy_Click;
			btSave.Location = new System.Drawing.Point(124, 168);
			btSave.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			btSave.Name = "btSave";
			btSave.Size = new System.Drawing.Size(120, 23);
			btSave.TabIndex = 2;
			btSave.Text = "&Save To File...";
			btSave.ToolTip = "Save activation request to file";
			btSave.Click += btSave_Click;
			btLoad.Location = new System.Drawing.Point(0, 244);
			btLoad.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			btLoad.Name = "btLoad";
			btLoad.Size = new System.Drawing.Size(120, 23);
			btLoad.TabIndex = 2;
			btLoad.Text = "&Load License...";
			btLoad.ToolTip = "Load license from file";
			btLoad.Click += btLoad_Click;
			base.Controls.Add(tlpLayout);
			base.Name = "ManualActivationControl";
			base.Size = new System.Drawing.Size(320, 273);
			tlpLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(edActivationRequest.Properties)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		private void InitializeNonDesignerCode()
		{
			lbStep2.Text = TrialRes.ManualActivationControl_lbStep2_Text;
			btCopy.Text = TrialRes.ManualActivationControl_btCopy_Text;
			btSave.Text = TrialRes.ManualActivationControl_btSave_Text;
			btLoad.Text = TrialRes.ManualActivationControl_btLoad_Text;
			btCopy.ToolTip = TrialRes.ManualActivationControl_btCopy_ToolTip;
			btSave.ToolTip = TrialRes.ManualActivationControl_btSave_ToolTip;
			btLoad.ToolTip = TrialRes.ManualActivationControl_btLoad_ToolTip;
			lbStep1.Text = TrialRes.ManualActivationControl_lbStep1_Text;
		}
	}
}
