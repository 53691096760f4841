/*
 * A WinForms panel for manual activation that shows an identifier in a read-only memo bound to the
 * view model's Comment property and hands each button click to a command taken from that view
 * model. The constructor builds the layout first, then replaces label and button texts with
 * resource strings.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Devart.SytaTor;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using GwgAmeeqHOxZy5qTqTd;

namespace LDaSPCewu6IktHwdK7t
{
	class ManualActivationControl : ScalableControl
	{
		public ManualActivationControl()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the resource strings overwrite the texts the
			// designer just set.
			LocalizeComponent();
		}

		public ActivationViewModel GetViewModel()
		{
			return viewModel;
		}

		public void SetViewModel(ActivationViewModel value)
		{
			// Passing the instance already held adds no second binding.
			if (!object.ReferenceEquals(viewModel, value))
			{
				viewModel = value;
				memoComputerId.DataBindings.Add("EditValue", viewModel, "Comment");
			}
		}

		void btCopy_Click(object sender, EventArgs e)
		{
			// Each button handler gets a command from the view model and runs it with a null
			// parameter, so SetViewModel must be called before any click.
			viewModel.HKN7e0k07t().Execute(null);
		}

		void btSave_Click(object sender, EventArgs e)
		{
			viewModel.k8Q7WnUf6m().Execute(null);
		}

		void btLoad_Click(object sender, EventArgs e)
		{
			viewModel.hja7Hjfhw9().Execute(null);
		}

		void litCurrentComputerId_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			// e.Link comes from the anchor in the label's HTML text.
			MiscUtils.OpenLinkNewWindow(e.Link);
		}

		protected override void Dispose(bool disposing)
		{
			// The component container is released only on explicit disposal, not from a finalizer.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private ActivationViewModel viewModel;
		System.ComponentModel.IContainer components;
		System.Windows.Forms.TableLayoutPanel layout;
		DevExpress.XtraEditors.LabelControl litCurrentComputerId;
		DevExpress.XtraEditors.MemoEdit memoComputerId;
		DevExpress.XtraEditors.LabelControl litCardKeyTitle;
		DevExpress.XtraEditors.SimpleButton btCopy;
		DevExpress.XtraEditors.SimpleButton btSave;
		DevExpress.XtraEditors.SimpleButton btLoad;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualActivationControl));
			this.layout = new System.Windows.Forms.TableLayoutPanel();
			this.litCurrentComputerId = new DevExpress.XtraEditors.LabelControl();
			this.memoComputerId = new DevExpress.XtraEditors.MemoEdit();
			this.litCardKeyTitle = new DevExpress.XtraEditors.LabelControl();
			this.btCopy = new DevExpress.XtraEditors.SimpleButton();
			this.btSave = new DevExpress.XtraEditors.SimpleButton();
			this.btLoad = new DevExpress.XtraEditors.SimpleButton();
			this.layout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoComputerId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoComputerId.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// layout
			// 
			this.layout.AutoSize = true;
			this.layout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.layout.ColumnCount = 2;
			this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layout.Controls.Add(this.litCurrentComputerId, 0, 0);
			this.layout.Controls.Add(this.memoComputerId, 0, 1);
			this.layout.Controls.Add(this.litCardKeyTitle, 0, 3);
			this.layout.Controls.Add(this.btCopy, 0, 2);
			this.layout.Controls.Add(this.btSave, 1, 2);
			this.layout.Controls.Add(this.btLoad, 0, 4);
			this.layout.Dock = System.Windows.Forms.DockStyle.Top;
			this.layout.Location = new System.Drawing.Point(0, 0);
			this.layout.Name = "layout";
			this.layout.RowCount = 5;
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layout.Size = new System.Drawing.Size(320, 267);
			this.layout.TabIndex = 0;
			// 
			// litCurrentComputerId
			// 
			this.litCurrentComputerId.AllowHtmlString = true;
			this.litCurrentComputerId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.litCurrentComputerId.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.litCurrentComputerId.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.layout.SetColumnSpan(this.litCurrentComputerId, 2);
			this.litCurrentComputerId.Cursor = System.Windows.Forms.Cursors.Hand;
			this.litCurrentComputerId.Location = new System.Drawing.Point(0, 0);
			this.litCurrentComputerId.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.litCurrentComputerId.Name = "litCurrentComputerId";
			this.litCurrentComputerId.Size = new System.Drawing.Size(320, 26);
			this.litCurrentComputerId.TabIndex = 0;
			this.litCurrentComputerId.Text = "Step1.  Backup your unique identification number and send it to <a href=\"mailto:li" +
    "censing@examplesoft.example?subject=sytaTor Studio for MySQL activation on my PC is failed" +
    ".&body=License details:\">licensing@examplesoft.example</a>.  You will get advanced cod" +
    "e in return. ";
			this.litCurrentComputerId.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.litCurrentComputerId_HyperlinkClick);
			// 
			// memoComputerId
			// 
			this.layout.SetColumnSpan(this.memoComputerId, 2);
			this.memoComputerId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memoComputerId.EditValue = resources.GetString("PwqPhLwYop.EditValue");
			this.memoComputerId.Location = new System.Drawing.Point(0, 34);
			this.memoComputerId.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.memoComputerId.Name = "memoComputerId";
			this.memoComputerId.Properties.ReadOnly = true;
			this.memoComputerId.Size = new System.Drawing.Size(320, 130);
			this.memoComputerId.TabIndex = 1;
			this.memoComputerId.UseOptimizedRendering = true;
			// 
			// litCardKeyTitle
			// 
			this.litCardKeyTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.litCardKeyTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.litCardKeyTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.layout.SetColumnSpan(this.litCardKeyTitle, 2);
			this.litCardKeyTitle.Location = new System.Drawing.Point(0, 223);
			this.litCardKeyTitle.Margin = new System.Windows.Forms.Padding(0, 32, 0, 8);
			this.litCardKeyTitle.Name = "litCardKeyTitle";
			this.litCardKeyTitle.Size = new System.Drawing.Size(320, 13);
			this.litCardKeyTitle.TabIndex = 0;
			this.litCardKeyTitle.Text = "Step2. Insert the received advanced code here:";
			// 
			// btCopy
			// 
			this.btCopy.Location = new System.Drawing.Point(0, 168);
			this.btCopy.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.btCopy.Name = "btCopy";
			this.btCopy.Size = new System.Drawing.Size(120, 23);
			this.btCopy.TabIndex = 2;
			this.btCopy.Text = "Copy ID &to clipboard";
			this.btCopy.ToolTip = "Copy the unique identification number to the clipboard. Use it for example in you" +
    "r email to send it to ExampleSoft.";
			this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
			// 
			// btSave
			// 
			this.btSave.Location = new System.Drawing.Point(124, 168);
			this.btSave.Margin = new System.Windows.Forms.Padding(0);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(120, 23);
			this.btSave.TabIndex = 2;
			this.btSave.Text = "Save ID t&o file...";
			this.btSave.ToolTip = "Save the unique identification number to a file. Use it for example in your email" +
    " to send it to ExampleSoft.";
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// btLoad
			// 
			this.btLoad.Location = new System.Drawing.Point(0, 244);
			this.btLoad.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.btLoad.Name = "btLoad";
			this.btLoad.Size = new System.Drawing.Size(120, 23);
			this.btLoad.TabIndex = 2;
			this.btLoad.Text = "L&oad the key from file...";
			this.btLoad.ToolTip = "Load the key from the file if you have already saved it. In this case you already" +
    " have the key and don\'t need to send a request to ExampleSoft.";
			this.btLoad.Click += new System.EventHandler(this.btLoad_Click);
			// 
			// ManualActivationControl
			// 
			this.Controls.Add(this.layout);
			this.Name = "ManualActivationControl";
			this.Size = new System.Drawing.Size(320, 273);
			this.layout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoComputerId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoComputerId)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		void LocalizeComponent()
		{
			this.litCardKeyTitle.Text = TrialRes.ManualActivationControl_lbStep2_Text;
			this.btCopy.Text = TrialRes.ManualActivationControl_btCopy_Text;
			this.btSave.Text = TrialRes.ManualActivationControl_btSave_Text;
			this.btLoad.Text = TrialRes.ManualActivationControl_btLoad_Text;
			this.btCopy.ToolTip = TrialRes.ManualActivationControl_btCopy_ToolTip;
			this.btSave.ToolTip = TrialRes.ManualActivationControl_btSave_ToolTip;
			this.btLoad.ToolTip = TrialRes.ManualActivationControl_btLoad_ToolTip;
		}
	}
}
