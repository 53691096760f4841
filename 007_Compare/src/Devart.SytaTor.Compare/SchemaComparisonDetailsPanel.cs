/*
 * Builds the button strip of a text comparison view: six buttons in a one-row table, driving an
 * ITextCompareControl supplied later through SetComparisonControl. Wrap, line-number and
 * whitespace buttons toggle the control's properties directly. They are kept in step with the
 * control through its PropertyChanged event. Hex view, column sorting and DDL formatting instead
 * invoke shell commands in the DocumentCompare group. Each button's Tag records whether the button
 * is allowed, and visibility combines that flag with the panel's collapsed state. The toggle
 * handlers dereference the control, so SetComparisonControl must be called before those buttons
 * are clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare
{
	public class SchemaComparisonDetailsPanel : SourceTargetPanelSmall
	{
		private TransparentButton btWrap;

		private TransparentButton btShowNumbers;

		private TransparentButton btSortColumns;

		private TransparentButton btFormatDdl;

		private TransparentButton btShowWhiteSpace;

		private TransparentButton btShowHex;

		/// <summary>
		/// Null until SetComparisonControl is called; IsInitialized and the toggle click handlers
		/// depend on it.
		/// </summary>
		private ITextCompareControl compareControl;

		private TableLayoutPanel tlpLayout;

		public bool SortColumns
		{
			get
			{
				return btSortColumns.Pushed;
			}
			set
			{
				btSortColumns.Pushed = value;
			}
		}

		public bool FormatDdl
		{
			get
			{
				return btFormatDdl.Pushed;
			}
			set
			{
				btFormatDdl.Pushed = value;
			}
		}

		/// <summary>
		/// The getter unboxes Tag, so Tag must already have been set by this setter or by
		/// UpdateButtonsVisibility. The setter stores the wish and shows the button only while the
		/// panel is expanded.
		/// </summary>
		public bool SortColumnsVisible
		{
			get
			{
				return (bool)btSortColumns.Tag;
			}
			set
			{
				btSortColumns.Tag = value;
				SetButtonVisible(btSortColumns, value && !base.Collapsed);
			}
		}

		public bool ViewWhiteSpaceVisible
		{
			get
			{
				return (bool)btShowWhiteSpace.Tag;
			}
			set
			{
				btShowWhiteSpace.Tag = value;
				SetButtonVisible(btShowWhiteSpace, value && !base.Collapsed);
			}
		}

		public bool ViewHexVisible
		{
			get
			{
				return (bool)btShowHex.Tag;
			}
			set
			{
				btShowHex.Tag = value;
				SetButtonVisible(btShowHex, value && !base.Collapsed);
			}
		}

		public bool IsInitialized => compareControl != null;

		public SchemaComparisonDetailsPanel()
		{
			InitializeComponent();
			// Buttons are 8 pixels larger than the shell image size in each dimension, so 16x16
			// images give 24x24 buttons.
			Size size = new Size(ServiceManager.Images.ImageSize.Width + 8, ServiceManager.Images.ImageSize.Height + 8);
			btWrap = new TransparentButton();
			btWrap.Name = "btWrap";
			btWrap.Anchor = AnchorStyles.Left;
			btWrap.Margin = new Padding(0);
			btWrap.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			btWrap.ImageList = ServiceManager.Images.ImageList;
			btWrap.ImageIndex = ServiceManager.Images.GetImageIndex(212);
			btWrap.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
			btWrap.ToolTip = TextCompareSR.WordWrapCmdTooltip;
			btWrap.Size = size;
			btWrap.Click += btWrap_Click;
			// The column index passed to Add fixes the left-to-right order: wrap, numbers,
			// whitespace, hex, sort, format.
			tlpLayout.Controls.Add(btWrap, 0, 0);
			btShowNumbers = new TransparentButton();
			btShowNumbers.Name = "btShowNumbers";
			btShowNumbers.Anchor = AnchorStyles.Left;
			btShowNumbers.Margin = new Padding(4, 0, 0, 0);
			btShowNumbers.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			btShowNumbers.ImageList = ServiceManager.Images.ImageList;
			btShowNumbers.ImageIndex = ServiceManager.Images.GetImageIndex(218);
			btShowNumbers.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
			btShowNumbers.ToolTip = TextCompareSR.ShowLineNumbersCmdTooltip;
			btShowNumbers.Size = size;
			btShowNumbers.Click += btShowNumbers_Click;
			tlpLayout.Controls.Add(btShowNumbers, 1, 0);
			btShowWhiteSpace = new TransparentButton();
			btShowWhiteSpace.Name = "btShowWhiteSpace";
			btShowWhiteSpace.Anchor = AnchorStyles.Left;
			btShowWhiteSpace.Margin = new Padding(4, 0, 0, 0);
			btShowWhiteSpace.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			btShowWhiteSpace.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
			btShowWhiteSpace.ImageList = ServiceManager.Images.ImageList;
			btShowWhiteSpace.ImageIndex = ServiceManager.Images.GetImageIndex(213);
			btShowWhiteSpace.ToolTip = TextCompareSR.ViewWhiteSpaceTooltip;
			btShowWhiteSpace.Size = size;
			btShowWhiteSpace.Click += btShowWhiteSpace_Click;
			tlpLayout.Controls.Add(btShowWhiteSpace, 2, 0);
			btShowHex = new TransparentButton();
			btShowHex.Name = "btShowHex";
			btShowHex.Anchor = AnchorStyles.Left;
			btShowHex.Margin = new Padding(4, 0, 0, 0);
			btShowHex.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			btShowHex.ImageList = ServiceManager.Images.ImageList;
			btShowHex.ImageIndex = ServiceManager.Images.GetImageIndex(2206);
			btShowHex.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
			btShowHex.ToolTip = TextCompareSR.ViewHexTooltip;
			btShowHex.Size = size;
			btShowHex.Click += btShowHex_Click;
			tlpLayout.Controls.Add(btShowHex, 3, 0);
			btSortColumns = new TransparentButton();
			btSortColumns.Name = "btSortColumns";
			btSortColumns.Anchor = AnchorStyles.Left;
			btSortColumns.Margin = new Padding(4, 0, 0, 0);
			btSortColumns.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			btSortColumns.ImageList = ServiceManager.Images.ImageList;
			btSortColumns.ImageIndex = ServiceManager.Images.GetImageIndex(100);
			btSortColumns.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
			btSortColumns.ToolTip = TextCompareSR.SortColumnsAndConstraintsTooltip;
			btSortColumns.Size = size;
			btSortColumns.Click += btSortColumns_Click;
			tlpLayout.Controls.Add(btSortColumns, 4, 0);
			btFormatDdl = new TransparentButton();
			btFormatDdl.Name = "btFormatDdl";
			btFormatDdl.Anchor = AnchorStyles.Left;
			btFormatDdl.Margin = new Padding(4, 0, 0, 0);
			btFormatDdl.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			btFormatDdl.ImageList = ServiceManager.Images.ImageList;
			btFormatDdl.ImageIndex = ServiceManager.Images.GetImageIndex(1837);
			btFormatDdl.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
			btFormatDdl.ToolTip = TextCompareSR.FormatDdlCmdTooltip;
			btFormatDdl.Size = size;
			btFormatDdl.Click += btFormatDdl_Click;
			tlpLayout.Controls.Add(btFormatDdl, 5, 0);
			ButtonLayout.ToolTip = CompareSR.TextCompareToolWindowCmdToolTip;
		}

		/// <summary>
		/// Unsubscribes from the previous control before swapping, so an old control can no longer
		/// move the buttons. Passing null disables all six buttons and leaves nothing subscribed.
		/// </summary>
		public void SetComparisonControl(ITextCompareControl control)
		{
			if (compareControl != null)
			{
				compareControl.PropertyChanged -= compareControl_PropertyChanged;
			}
			compareControl = control;
			bool enabled = control != null;
			btShowHex.Enabled = enabled;
			btShowWhiteSpace.Enabled = enabled;
			btFormatDdl.Enabled = enabled;
			btSortColumns.Enabled = enabled;
			btWrap.Enabled = enabled;
			btShowNumbers.Enabled = enabled;
			if (control != null)
			{
				// Visibility runs first so every Tag is set before SetButtonVisible or the
				// visibility getters read it. The pushed states are then copied from the control's
				// current settings.
				UpdateButtonsVisibility();
				UpdateButtonsState();
				compareControl.PropertyChanged += compareControl_PropertyChanged;
			}
		}

		public void SetHexPushed(bool isPushed)
		{
			btShowHex.Pushed = isPushed;
		}

		protected override void OnCollapsedChanged()
		{
			base.OnCollapsedChanged();
			// Before initialization the Tags aren't set, so visibility changes are skipped.
			// Afterwards, expanding shows only the buttons whose Tag allows it.
			if (IsInitialized)
			{
				SetButtonVisible(btWrap, !base.Collapsed);
				SetButtonVisible(btShowNumbers, !base.Collapsed);
				SetButtonVisible(btShowWhiteSpace, !base.Collapsed);
				SetButtonVisible(btShowHex, !base.Collapsed);
				SetButtonVisible(btSortColumns, !base.Collapsed);
				SetButtonVisible(btFormatDdl, !base.Collapsed);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Guards against resize events raised before InitializeComponent has created
			// tlpLayout.
			if (tlpLayout != null)
			{
				lbSource.Width = lbSource.Right - tlpLayout.Width;
				// This simplifies to btLayout.Left - lbTarget.Left, so the target label ends at
				// the layout button's left edge. For example, Left 400 with btLayout.Left 800
				// gives a width of 400.
				lbTarget.Width = base.Width - lbTarget.Left - (base.Width - btLayout.Left);
			}
		}

		private void UpdateButtonsVisibility()
		{
			// OR-ing a flag into the capabilities leaves them unchanged only if the flag is
			// already set. For example, WordWrap|LineNumbers OR WordWrap equals itself, so wrap is
			// shown. The same result goes into both Tag and Visible. Sort, hex and format are
			// marked allowed without any capability check.
			btWrap.Tag = (btWrap.Visible = ((CapabilityFlags)compareControl.Capabilities | CapabilityFlags.SupportsWordWrap) == (CapabilityFlags)compareControl.Capabilities);
			btShowNumbers.Tag = (btShowNumbers.Visible = ((CapabilityFlags)compareControl.Capabilities | CapabilityFlags.SupportsLineNumbers) == (CapabilityFlags)compareControl.Capabilities);
			btShowWhiteSpace.Tag = (btShowWhiteSpace.Visible = ((CapabilityFlags)compareControl.Capabilities | CapabilityFlags.SupportsShowWhiteSpaces) == (CapabilityFlags)compareControl.Capabilities);
			btSortColumns.Tag = true;
			btShowHex.Tag = true;
			btFormatDdl.Tag = true;
		}

		private void UpdateButtonsState()
		{
			btWrap.Pushed = compareControl.WordWrap;
			btShowNumbers.Pushed = compareControl.ShowLineNumbers;
			btShowWhiteSpace.Pushed = compareControl.ShowWhiteSpaces;
		}

		private void SetButtonVisible(TransparentButton button, bool visible)
		{
			bool flag = false;
			if (button.Tag != null)
			{
				flag = (bool)button.Tag;
			}
			// A null Tag counts as not allowed, so a button stays hidden until its Tag is set.
			button.Visible = visible && flag;
		}

		private void InitializeComponent()
		{
			tlpLayout = new TableLayoutPanel();
			SuspendLayout();
			tlpLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			tlpLayout.AutoSize = true;
			tlpLayout.ColumnCount = 6;
			tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tlpLayout.Dock = DockStyle.Left;
			tlpLayout.Margin = new Padding(0);
			tlpLayout.Name = "tlpLayout";
			tlpLayout.RowCount = 1;
			tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tlpLayout.Size = new Size(84, 30);
			tlpLayout.TabIndex = 5;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tlpLayout);
			Name = "SchemaComparisonDetailsPanel";
			Size = new Size(834, 32);
			Controls.SetChildIndex(tlpLayout, 0);
			ResumeLayout(false);
			PerformLayout();
		}

		private void btShowNumbers_Click(object sender, EventArgs e)
		{
			// Flips the button first and then pushes the new state to the control. If the control
			// reports the change back, compareControl_PropertyChanged writes the same value again.
			btShowNumbers.Pushed = !btShowNumbers.Pushed;
			compareControl.ShowLineNumbers = btShowNumbers.Pushed;
		}

		private void btWrap_Click(object sender, EventArgs e)
		{
			btWrap.Pushed = !btWrap.Pushed;
			compareControl.WordWrap = btWrap.Pushed;
		}

		private void btShowWhiteSpace_Click(object sender, EventArgs e)
		{
			btShowWhiteSpace.Pushed = !btShowWhiteSpace.Pushed;
			compareControl.ShowWhiteSpaces = btShowWhiteSpace.Pushed;
		}

		private void btShowHex_Click(object sender, EventArgs e)
		{
			// Hex, sort and format don't flip Pushed here; their pushed state changes only through
			// SetHexPushed, SortColumns or FormatDdl.
			ServiceManager.Commands.InvokeCommand("HexView", "DocumentCompare", null);
		}

		private void btSortColumns_Click(object sender, EventArgs e)
		{
			ServiceManager.Commands.InvokeCommand("SortColumnsAlphabetical", "DocumentCompare", null);
		}

		private void btFormatDdl_Click(object sender, EventArgs e)
		{
			ServiceManager.Commands.InvokeCommand("ComparisonFormatDdl", "DocumentCompare", null);
		}

		/// <summary>
		/// Mirrors changes made on the control elsewhere onto the three toggle buttons; any other
		/// property notification is ignored.
		/// </summary>
		private void compareControl_PropertyChanged(TextCompareControlProperties property)
		{
			switch (property)
			{
			case TextCompareControlProperties.ShowLineNumbers:
				btShowNumbers.Pushed = compareControl.ShowLineNumbers;
				break;
			case TextCompareControlProperties.WordWrap:
				btWrap.Pushed = compareControl.WordWrap;
				break;
			case TextCompareControlProperties.ShowWhiteSpaces:
				btShowWhiteSpace.Pushed = compareControl.ShowWhiteSpaces;
				break;
			}
		}
	}
}
