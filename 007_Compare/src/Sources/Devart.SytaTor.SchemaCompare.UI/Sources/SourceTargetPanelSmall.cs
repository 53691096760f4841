/*
 * Collapsible header strip that shows the source object name, a comparison-state icon and the
 * target object name, plus a layout button and the collapse button. The constructor builds the
 * labels, widens the table to six columns and places the layout and collapse buttons in the last
 * two. Callers push names, object types and the ComparisonState through setters. The type setters
 * pick shell image indices, and the state setter picks an icon from a private 24x16 image
 * repository. Both buttons follow the enabled state of the DetailsSeparateLayout command in
 * DocumentCompare, which UpdateLayoutButton refreshes.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Devart.Shell.Controls;
using ComparerRes= Devart.SytaTor.CompareRes;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Collapsible panel that shows the source and target objects and the result of their comparison.
	/// </summary>
	public class SourceTargetPanelSmall : PanelWithCollapseButton
	{
		private ComparisonState _comparisonState;
        protected LabelControl lbSource;
		protected LabelControl lbTarget;
		protected TransparentButton btLayout;
		private TableLayoutPanel tlpLayout;
        private LabelControl pbOperation;
        /// <summary>
        /// Holds the operation icons at 24x16, separate from the shell image list; it is disposed
        /// with the panel.
        /// </summary>
        private CompareImageRepository _compareImages = new CompareImageRepository(new System.Drawing.Size(24, 16));
		
        public SourceTargetPanelSmall()
		{
			InitializeComponent();
			InitText();
			Collapsed = false;
            // The labels get the shell image list only when one exists; otherwise they are left
            // without an image list.
            if (ServiceManager.Images != null)
            {
                lbSource.Appearance.ImageList = ServiceManager.Images.ImageList;
                lbTarget.Appearance.ImageList = ServiceManager.Images.ImageList;
            }
            pbOperation.Appearance.ImageList = _compareImages.ImageList;
            ExpandCollapseButton.Dock = DockStyle.None;
            ExpandCollapseButton.Anchor = AnchorStyles.Right;
            ExpandCollapseButton.Margin = new Padding(0, 0, 0, 0);
            ExpandCollapseButton.Size = new System.Drawing.Size(24, 24);
            // Turns the designer's five columns into six. The first column is widened from 30 to
            // 60 and an absolute 30-wide column is appended, so columns 4 and 5 hold the layout
            // and collapse buttons.
            this.LayoutPanel.ColumnCount = 6;
            this.LayoutPanel.ColumnStyles[0].Width = 60;
            this.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));

            this.btLayout = new TransparentButton() { 
                Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right)), 
                Margin = new System.Windows.Forms.Padding( 0, 0, 0, 0)
            };
           
            this.btLayout.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btLayout.ImageList = ServiceManager.Images.ImageList;
            this.btLayout.ImageIndex = ServiceManager.Images.GetImageIndex((int)Images16.layout32);
            this.btLayout.Name = "btLayout";
            this.btLayout.Size = new System.Drawing.Size(24, 24);
			this.btLayout.Click += new EventHandler(OnBtLayoutClick);
            
            LayoutPanel.Controls.Add(btLayout, 4, 0);
            LayoutPanel.Controls.Add(ExpandCollapseButton, 5, 0);
			// The layout button is shown only with the SchemaComparer feature. UpdateLayoutButton
			// below may then narrow it to the command's state.
			btLayout.Enabled = btLayout.Visible = ServiceManager.Features.IsAvailable("SchemaComparer");
			UpdateLayoutButton();
		}

        
		/// <summary>
		/// Source object name textbox text.
		/// </summary>
		public string SourceObjectName
		{
			get { return this.lbSource.Text; }
			set { this.lbSource.Text = value; }
		}

		/// <summary>
		/// Source object type textbox text.
		/// </summary>
		public string SourceObjectType
		{
			set 
            {
                // A null or empty type clears the icon with index -1. Otherwise the type string is
                // mapped to a shell image and then to its index in the shell image list.
                if (string.IsNullOrEmpty(value))
                    this.lbSource.Appearance.ImageIndex = -1;
                else
                {
                    this.lbSource.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(value));
                }
                    
            }
		}

		/// <summary>
		/// Target object name textbox text.
		/// </summary>
		public string TargetObjectName
		{
			get { return this.lbTarget.Text; }
			set { this.lbTarget.Text = value; }
		}

		/// <summary>
		/// Target object type textbox text.
		/// </summary>
		public string TargetObjectType
		{
            set
            {
                if (string.IsNullOrEmpty(value))
                    this.lbTarget.Appearance.ImageIndex = -1;
                else
                    this.lbTarget.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(value));
            }
		}

		/// <summary>
		/// Image to show result of comparison.
		/// </summary>
		public Devart.SytaTor.ComparisonState ComparisonState
		{
            set
            {
                // Stores the state and immediately redraws the centre icon; there is no getter.
                _comparisonState = value;
                UpdateOperationImage(_comparisonState);
            }
		}

		/// <summary>
		/// Enables or disables the layout button.
		/// </summary>
		public void UpdateLayoutButton(bool? enabled = null)
		{
            // If the command is not registered, nothing changes. Otherwise its state is refreshed
            // first and an explicit argument then overrides it. The collapse button always follows
            // the command, while the layout button follows it only when SchemaComparer is
            // available.
            ICommand command = ServiceManager.Commands.FindCommand("DetailsSeparateLayout", "DocumentCompare");

            if (command != null)
            {
				ServiceManager.Commands.UpdateCommand(command);

				if (enabled != null)
					command.Enabled = enabled.Value;

				ExpandCollapseButton.Enabled = ExpandCollapseButton.Visible = command.Enabled;
				if (ServiceManager.Features.IsAvailable("SchemaComparer"))
				{
					btLayout.Enabled = btLayout.Visible = command.Enabled;
				}
            }
		}

		/// <summary>
		/// Sets labels visibility
		/// </summary>
		public void SetLabelsVisible(bool visible)
		{
			// Hides or shows the two names and the centre icon together, leaving the buttons as
			// they are.
			this.lbSource.Visible = this.lbTarget.Visible = 
			this.pbOperation.Visible = visible;
		}

		#region GUI
		
        protected TableLayoutPanel LayoutPanel { get { return tlpLayout; } }

        protected TransparentButton ButtonLayout { get { return btLayout; } }

		protected override void OnCollapsedChanged()
		{
			base.OnCollapsedChanged();

			// The constructor sets Collapsed before creating btLayout, so the null check covers a
			// call made at that point.
			if (btLayout != null && ServiceManager.Features.IsAvailable("SchemaComparer"))
				btLayout.Visible = !Collapsed;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                _compareImages.TryDispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		private int GetImageForResult(Devart.SytaTor.ComparisonState state)
		{
            // Example: TargetOnly maps to the delete image id, which UpdateOperationImage turns
            // into an index in the private 24x16 list. Unlisted states return 0.
            switch (state)
            {
                case Devart.SytaTor.ComparisonState.Different:
                    return (int)Images16.datatools_comparehighlighted;
                case Devart.SytaTor.ComparisonState.Match:
                    return (int)Images16.datatools_upsert;
                case Devart.SytaTor.ComparisonState.SourceOnly:
                    return (int)Images16.datatools_insert;
                case Devart.SytaTor.ComparisonState.TargetOnly:
                    return (int)Images16.datatools_delete;
                case Devart.SytaTor.ComparisonState.Superseded:
                    return (int)Images16.datatools_update;
            }

			return 0;
		}

		private void UpdateOperationImage(Devart.SytaTor.ComparisonState state)
		{
            this.pbOperation.Appearance.ImageIndex = _compareImages.GetImageIndex(GetImageForResult(state));
		}

        /// <summary>
        /// Builds a five-column table: absolute 30, 50 percent, auto, 50 percent, absolute 30. The
        /// source label is right-aligned in column 1, the icon sits in column 2 and the target
        /// label is left-aligned in column 3, so both names sit against the centre icon.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbOperation = new DevExpress.XtraEditors.LabelControl();
            this.lbSource = new DevExpress.XtraEditors.LabelControl();
            this.lbTarget = new DevExpress.XtraEditors.LabelControl();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tlpLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbOperation
            // 
            this.pbOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pbOperation.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pbOperation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.pbOperation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pbOperation.Name = "pbOperation";
            this.pbOperation.Size = new System.Drawing.Size(20, 16);
            this.pbOperation.TabIndex = 0;
            // 
            // lbSource
            // 
            this.lbSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbSource.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbSource.AutoEllipsis = true;
            this.lbSource.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.lbSource.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lbSource.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.lbSource.Name = "lbSource";
            this.lbSource.Size = new System.Drawing.Size(40, 16);
            this.lbSource.TabIndex = 3;
            this.lbSource.Text = "Source";
            // 
            // lbTarget
            // 
            this.lbTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTarget.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbTarget.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbTarget.AutoEllipsis = true;
            this.lbTarget.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lbTarget.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lbTarget.Name = "lbTarget";
            this.lbTarget.Size = new System.Drawing.Size(40, 16);
            this.lbTarget.TabIndex = 4;
            this.lbTarget.Text = "Target";
            // 
            // tlpLayout
            // 
            this.tlpLayout.AutoSize = true;
            this.tlpLayout.ColumnCount = 5;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpLayout.Controls.Add(this.lbSource, 1, 0);
            this.tlpLayout.Controls.Add(this.pbOperation, 2, 0);
            this.tlpLayout.Controls.Add(this.lbTarget, 3, 0);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(1, 1);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 1;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Size = new System.Drawing.Size(808, 26);
            this.tlpLayout.TabIndex = 5;
            // 
            // SourceTargetPanelSmall
            // 
            this.Controls.Add(this.tlpLayout);
            this.Name = "SourceTargetPanelSmall";
            this.Size = new System.Drawing.Size(834, 28);
            this.Controls.SetChildIndex(this.tlpLayout, 0);
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.ResumeLayout(false);

        }
        #region Methods

        private void InitText()
		{
		    // Replaces the literal "Source" and "Target" texts with localized resources; the
		    // constructor calls this right after InitializeComponent.
		    this.lbSource.Text = ComparerRes.SourceTargetPanelSmall_lbSource_Text;
		    this.lbTarget.Text = ComparerRes.SourceTargetPanelSmall_lbTarget_Text;
		}

        private void OnBtLayoutClick(object sender, EventArgs e)
        {
            // After invoking the command, UpdateLayoutButton(false) marks it disabled and hides
            // the collapse button, and also the layout button when SchemaComparer is available.
            ServiceManager.Commands.InvokeCommand("DetailsSeparateLayout", "DocumentCompare");
			UpdateLayoutButton(false);
		}

		#endregion
	}
}
