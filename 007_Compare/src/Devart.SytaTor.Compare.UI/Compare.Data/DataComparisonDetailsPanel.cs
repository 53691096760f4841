/*
 * Builds the toolbar strip of a data comparison details panel and routes each toolbar click to a
 * shell command in the "DocumentCompare" or "Standard" collection. InitializeComponents first
 * creates a one-row table layout docked left and a navigator panel in its last column. The
 * constructor then fills columns 0 to 4 with find, visible columns, key lock, hide unmodified and
 * hide empty buttons, and places four arrow buttons inside the navigator. The public properties
 * expose the buttons' pushed and visible states, and collapsing the panel hides the whole strip.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.UI;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare
{
    /// <summary>
    /// Toolbar header for a data comparison view. It adds command buttons and a difference
    /// navigator to the source and target labels inherited from SourceTargetPanelSmall.
    /// </summary>
    public class DataComparisonDetailsPanel : SourceTargetPanelSmall
    {
        /// <summary>
        /// The four arrow buttons live in pnNavigator rather than in a table cell, and
        /// UpdateDifferenceNavigatorLayout positions them by hand. Up and down are stacked between
        /// previous and next.
        /// </summary>
        private TransparentButton btUpDifference;
        private TransparentButton btPreviousDifference;
        private TransparentButton btNextDifference;
        private TransparentButton btDownDifference;
        /// <summary>
        /// The three chk buttons act as toggles through their Pushed state, which the properties
        /// below read and write.
        /// </summary>
        private TransparentButton chkKeyFixed;
        private TransparentButton chkHideUnmodifiedColumns;
        private TransparentButton btVisibleColumns;
        private TransparentButton btFind;
        private TransparentButton chkHideEmptyColumns;

        /// <summary>
        /// Single-row layout with six auto-sized columns: five toolbar buttons, then the navigator
        /// panel in column 5.
        /// </summary>
        private TableLayoutPanel tlpLayout;
        private DevExpress.XtraEditors.PanelControl pnNavigator;

        public DataComparisonDetailsPanel()
        {
            // Must run first, because the buttons below are added to tlpLayout and pnNavigator,
            // which only exist afterwards.
            InitializeComponents();

            // Toolbar buttons are the shell image size plus a scaled 8-pixel padding. For example,
            // if Scale(8) yields 8, 16x16 images give 24x24 buttons.
            var buttonSize = new Size(Devart.Shell.ServiceManager.Images.ImageSize.Width + WinUtils.Scale(8),
                Devart.Shell.ServiceManager.Images.ImageSize.Height + WinUtils.Scale(8));
            
            // w and h are swapped for the two button shapes. Previous and next are w wide by h
            // high (14x18 unscaled), while up and down are h wide by w high (18x14).
            var w = WinUtils.Scale(14);
            var h = WinUtils.Scale(18);

            btFind = new TransparentButton
            {
                Margin = new Padding(0),
                Anchor = AnchorStyles.Left,
                Name = "btFind",
                Size = buttonSize,
                ImageLocation = ImageLocation.MiddleCenter,
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(11),
                ToolTip = CompareRes.DataComparisonControl_btFind_ToolTip
            };
            btFind.Click += btFind_Click;

            tlpLayout.Controls.Add(btFind, 0, 0);

            btVisibleColumns = new TransparentButton
            {
                ImageLocation = ImageLocation.MiddleCenter,
                Anchor = AnchorStyles.Left,
                Margin = new Padding(0),
                Name = "btVisibleColumns",
                Size = buttonSize,
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(2216),
                ToolTip = CompareRes.DataComparisonControl_btVisibleColumns_ToolTip
            };
            btVisibleColumns.Click += btVisibleColumns_Click;

            tlpLayout.Controls.Add(btVisibleColumns, 1, 0);
            
            // Starts pushed, so KeyColumnsLocked reads true until a caller changes it.
            chkKeyFixed = new TransparentButton
            {
                Name = "chkKeyFixed",
                Margin = new Padding(0),
                Anchor = AnchorStyles.Left,
                Pushed = true,
                Size = buttonSize,
                ImageLocation = ImageLocation.MiddleCenter,
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(1825),
                ToolTip = CompareSR.LockKeyColumnsToolTip
            };
            chkKeyFixed.Click += chkKeyFixed_Click;

            tlpLayout.Controls.Add(chkKeyFixed, 2, 0);
            
            chkHideUnmodifiedColumns = new TransparentButton
            {
                Name = "chkHideUnmodifiedColumns",
                Margin = new Padding(0),
                Anchor = AnchorStyles.Left,
                Size = buttonSize,
                Pushed = false,
                ImageLocation = ImageLocation.MiddleCenter,
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(1827),
                ToolTip = CompareSR.HideUnmodifiedColumnsToolTip
            };
            chkHideUnmodifiedColumns.Click += chkHideUnmodifiedColumns_Click;

            tlpLayout.Controls.Add(chkHideUnmodifiedColumns, 3, 0);

            chkHideEmptyColumns = new TransparentButton
            {
                Margin = new Padding(0),
                Anchor = AnchorStyles.Left,
                Size = buttonSize,
                Pushed = false,
                Name = "chkHideEmptyColumns",
                ImageLocation = ImageLocation.MiddleCenter,
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(1842),
                ToolTip = CompareSR.HideEmptyColumnsToolTip
            };
            chkHideEmptyColumns.Click += chkHideEmptyColumns_Click;

            tlpLayout.Controls.Add(chkHideEmptyColumns, 4, 0);

            // The navigator buttons show only an image. Their tooltips are filled in further down
            // from the shell command definitions.
            btNextDifference = new TransparentButton()
            {
                Margin = new Padding(0),
                ImageLocation = ImageLocation.MiddleCenter,
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(53),
                Name = "btNextDifference",
                Text = string.Empty,
                Size = new Size(w, h)
            };
            // All four arrow buttons share btQSButton_Click, which tells them apart by sender.
            btNextDifference.Click += btQSButton_Click;

            pnNavigator.Controls.Add(btNextDifference);

            btPreviousDifference = new TransparentButton()
            {
                Margin = new Padding(0),
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(52),
                Name = "btPreviousDifference",
                ImageLocation = ImageLocation.MiddleCenter,
                Size = new Size(w, h),
                Text = string.Empty
            };
            btPreviousDifference.Click += btQSButton_Click;

            pnNavigator.Controls.Add(btPreviousDifference);

            btUpDifference = new TransparentButton()
            {
                Margin = new Padding(0),
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(55),
                Name = "btUpDifference",
                ImageLocation = ImageLocation.MiddleCenter,
                Size = new Size(h, w),
                Text = string.Empty
            };
            btUpDifference.Click += btQSButton_Click;

            pnNavigator.Controls.Add(btUpDifference);

            btDownDifference = new TransparentButton()
            {
                Margin = new Padding(0),
                ImageList = Devart.Shell.ServiceManager.Images.ImageList,
                ImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(54),
                ImageLocation = ImageLocation.MiddleCenter,
                Size = new Size(h, w),
                Name = "btDownDifference",
                Text = string.Empty
            };
            btDownDifference.Click += btQSButton_Click;

            pnNavigator.Controls.Add(btDownDifference);

            // Tooltips come from the command registry so they can include the current shortcut.
            // The last line replaces the resource tooltip given to btFind above, and yields an
            // empty string if the "Find" command is not found.
            btNextDifference.ToolTip = GetToolTip("NavigateNextDifference", "DocumentCompare", "Comparison");
            btPreviousDifference.ToolTip = GetToolTip("NavigatePreviousDifference", "DocumentCompare", "Comparison");
            btDownDifference.ToolTip = GetToolTip("NavigateNextDifferenceInColumn", "DocumentCompare", "Comparison");
            btUpDifference.ToolTip = GetToolTip("NavigatePreviousDifferenceInColumn", "DocumentCompare", "Comparison");
            this.btFind.ToolTip = GetToolTip("Find", "Standard", "Global");

            ButtonLayout.ToolTip = CompareSR.DataCompareToolWindowCmdToolTip;

            // Done once all four arrow buttons exist, since the layout reads and moves each of
            // them.
            UpdateDifferenceNavigatorLayout();
        }

        /// <summary>
        /// Shows or hides the whole toolbar strip opposite to Collapsed. Expanding makes every
        /// toolbar control visible again, including any that the ...Visible properties had hidden.
        /// </summary>
        protected override void OnCollapsedChanged()
        {
            // Skipped while pnNavigator is still null, in case the base class raises this before
            // InitializeComponents has run.
            if (this.pnNavigator != null)
            {
                this.pnNavigator.Visible = this.chkKeyFixed.Visible = this.chkHideUnmodifiedColumns.Visible = btVisibleColumns.Visible = this.btFind.Visible = this.chkHideEmptyColumns.Visible = !Collapsed;
            }

            base.OnCollapsedChanged();
        }

        /// <summary>
        /// Places the arrow buttons in three columns inside pnNavigator. Previous sits on the left
        /// and next on the right, both centred vertically, with up over down in the middle.
        /// Unscaled, with a 28-pixel panel: previous top is (28-18)/2 = 5, up spans 0 to 14, down
        /// spans 14 to 28, and next starts at left 14+18 = 32.
        /// </summary>
        private void UpdateDifferenceNavigatorLayout()
        {
            // Does nothing while the navigator is hidden. DifferenceNavigatorVisible calls this
            // again after changing visibility.
            if (!pnNavigator.Visible)
                return;

            btPreviousDifference.Left = 0;
            btPreviousDifference.Top = (pnNavigator.Height - btPreviousDifference.Height)/2;

            btUpDifference.Top = 0;
            btUpDifference.Left = btPreviousDifference.Right;

            var halfHeight = pnNavigator.Height/2;

            // If the panel is too short for two 14-pixel buttons, both are shrunk to half its
            // height so down still fits below up. For example, a 24-pixel panel gives both a
            // height of 12.
            if (btUpDifference.Height > halfHeight)
            {
                btUpDifference.Height = halfHeight;
                btDownDifference.Height = btUpDifference.Height;
            }

            btDownDifference.Top = btUpDifference.Bottom;
            btDownDifference.Left = btPreviousDifference.Right;

            btNextDifference.Left = btUpDifference.Right;
            btNextDifference.Top = (pnNavigator.Height - btNextDifference.Height)/2;
        }

        #region Properties

        public bool HideUnmodifiedColumns
        {
            get { return this.chkHideUnmodifiedColumns.Pushed; }
            set { this.chkHideUnmodifiedColumns.Pushed = value; }
        }

        public bool HideUnmodifiedColumnsVisible
        {
            get { return chkHideUnmodifiedColumns.Visible; }
            set { chkHideUnmodifiedColumns.Visible = value; }
        }

        public bool HideEmptyColumns
        {
            get { return chkHideEmptyColumns.Pushed; }
            set { chkHideEmptyColumns.Pushed = value; }
        }

        public bool HideEmptyColumnsVisible
        {
            get { return chkHideEmptyColumns.Visible; }
            set { chkHideEmptyColumns.Visible = value; }
        }

        public bool KeyColumnsLocked
        {
            get { return chkKeyFixed.Pushed; }
            set { chkKeyFixed.Pushed = value; }
        }

        public bool KeyColumnsLockedVisible
        {
            get { return chkKeyFixed.Visible; }
            set { chkKeyFixed.Visible = value; }
        }

        /// <summary>
        /// Setting this also recomputes the arrow layout, because the positions are only calculated
        /// while the navigator is visible.
        /// </summary>
        public bool DifferenceNavigatorVisible
        {
            get { return pnNavigator.Visible; }
            set
            {
                pnNavigator.Visible = value;
                UpdateDifferenceNavigatorLayout();
            }
        }

        public bool VisibleColumnsButtonVisible
        {
            get { return btVisibleColumns.Visible; }
            set { btVisibleColumns.Visible = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the source label clear of the toolbar strip and stretches the target label to the
        /// panel's right edge.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // tlpLayout can still be null if a resize is raised before InitializeComponents, for
            // example during base construction.
            if (tlpLayout == null)
                return;
            // The new width is the label's old right edge minus the toolbar width. For example,
            // Left 10 and Width 200 (Right 210) with a 150-pixel toolbar give Width 60.
            lbSource.Width = lbSource.Right - tlpLayout.Width;
            lbTarget.Width = Width - lbTarget.Left;
        }

        /// <summary>
        /// Builds the table layout and navigator panel with layout suspended, then resumes and
        /// performs a single layout pass at the end.
        /// </summary>
        private void InitializeComponents()
        {
            tlpLayout = new TableLayoutPanel();
            this.pnNavigator = new DevExpress.XtraEditors.PanelControl();
            this.pnNavigator.SuspendLayout();
            tlpLayout.SuspendLayout();
            this.SuspendLayout();

            tlpLayout.AutoSize = true;
            tlpLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // All six columns auto-size, so with AutoSize and GrowAndShrink the strip is only as
            // wide as the controls in it.
            tlpLayout.ColumnCount = 6;
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            
            // The navigator is placed in column 5 here, while the buttons for columns 0 to 4 are
            // added later by the constructor.
            tlpLayout.Controls.Add(this.pnNavigator, 5, 0);
            tlpLayout.Dock = DockStyle.Left;
            tlpLayout.Margin = new Padding(0);
            tlpLayout.Name = "tlpLayout";
            tlpLayout.RowCount = 1;
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tlpLayout.Size = new Size(256, 28);
            tlpLayout.TabIndex = 5;

            //
            // pnNavigator
            //
            this.pnNavigator.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                                        | AnchorStyles.Left)
                                       | AnchorStyles.Right;
            this.pnNavigator.AutoSize = true;
            this.pnNavigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnNavigator.Margin = new Padding(0);
            this.pnNavigator.Name = "pnNavigator";
            this.pnNavigator.Size = new Size(60, 28);
            this.pnNavigator.TabIndex = 0;

            Controls.Add(tlpLayout);
            Name = "DataComparisonDetailsPanel";
            Padding = new Padding(2);
            Size = new Size(834, 32);
            // Moves tlpLayout to the front of the z-order, which also decides its docking order
            // among the base panel's docked controls.
            Controls.SetChildIndex(tlpLayout, 0);
            
            this.pnNavigator.ResumeLayout(false);
            tlpLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Returns an empty string if the command is not in the given collection. It returns the
        /// command's bare tooltip when no IShortcutManager service is registered or no shortcut is
        /// bound for the category. Otherwise it appends the shortcut, so a tooltip "Find" with
        /// shortcut "Ctrl+F" becomes "Find (Ctrl+F)".
        /// </summary>
        private string GetToolTip(string command, string commandCollectionName, string category)
        {
            var item = Devart.Shell.ServiceManager.Commands.FindCommand(command, commandCollectionName);

            if (item == null)
                return string.Empty;

            var name = item.ToolTip;

            if (ServiceManager.TryGetService<Devart.Shell.IShortcutManager>() == null)
                return name;

            var shortcut = Devart.SytaTor.SytaTorUtils.GetShortcut(category, item);

            if (string.IsNullOrEmpty(shortcut))
                return name;

            return String.Format(CultureInfo.CurrentCulture, "{0} ({1})", item.ToolTip, shortcut);
        }
        #endregion

        #region Event controllers

        private void btNavigateButton_Click(object sender, EventArgs e)
        {
            string cmd = null;

            if (sender == btNextDifference)
                cmd = "NavigateNextDifference";
            else if (sender == btPreviousDifference)
                cmd = "NavigatePreviousDifference";
            else if (sender == btUpDifference)
                cmd = "NavigatePreviousDifferenceInColumn";
            else
                cmd = "NavigateNextDifferenceInColumn";

            ServiceManager.Commands.InvokeCommand(ServiceManager.Commands.FindCommand(cmd, "DocumentCompare"), null);
        }

        /// <summary>
        /// The panel itself is passed as the command argument, as it is for the key lock, visible
        /// columns and hide unmodified buttons.
        /// </summary>
        private void btFind_Click(object sender, EventArgs e)
        {
            var cmd = ServiceManager.Commands.FindCommand("Find", "Standard");
            ServiceManager.Commands.InvokeCommand(cmd, this);
        }

        /// <summary>
        /// The click only invokes the command. Pushed state is read and set through
        /// KeyColumnsLocked.
        /// </summary>
        private void chkKeyFixed_Click(object sender, EventArgs e)
        {
            var cmd = ServiceManager.Commands.FindCommand("LockKeyColumns", "DocumentCompare");
            ServiceManager.Commands.InvokeCommand(cmd, this);
        }

        private void chkHideEmptyColumns_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one uses the name-based InvokeCommand overload and
            // passes null instead of the panel.
            ServiceManager.Commands.InvokeCommand("DataCompareHideEmptyColumns", "DocumentCompare", null);
        }

        private void btVisibleColumns_Click(object sender, EventArgs e)
        {
            var cmd = ServiceManager.Commands.FindCommand("DataCompareResultVisibleColumns", "DocumentCompare");
            ServiceManager.Commands.InvokeCommand(cmd, this);
        }

        private void chkHideUnmodifiedColumns_Click(object sender, EventArgs e)
        {  
            var cmd = ServiceManager.Commands.FindCommand("HideUnmodifiedColumns", "DocumentCompare");
            ServiceManager.Commands.InvokeCommand(cmd, this);
        }

        /// <summary>
        /// Maps whichever arrow button raised the click to its navigation command and invokes it
        /// with no argument. The only subscribers in this class are the four arrow buttons, so one
        /// branch always matches. Up and down move to the previous or next difference within the
        /// column.
        /// </summary>
        private void btQSButton_Click(object sender,
            System.EventArgs e)
        {            
            Devart.Shell.ICommand command = null;

            if (sender == btNextDifference)
                command = Devart.Shell.ServiceManager.Commands.FindCommand("NavigateNextDifference", "DocumentCompare");
            else if (sender == btPreviousDifference)
                command = Devart.Shell.ServiceManager.Commands.FindCommand("NavigatePreviousDifference",
                    "DocumentCompare");
            else if (sender == btUpDifference)
                command = Devart.Shell.ServiceManager.Commands.FindCommand("NavigatePreviousDifferenceInColumn",
                    "DocumentCompare");
            else if (sender == btDownDifference)
                command = Devart.Shell.ServiceManager.Commands.FindCommand("NavigateNextDifferenceInColumn",
                    "DocumentCompare");

            Devart.Shell.ServiceManager.Commands.InvokeCommand(command, null);
        }

        #endregion
    }
}
