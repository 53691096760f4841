/*
 * Extends the options editor with a hyperlink that raises SaveArgumentsToFile, and with a warning
 * label shown when the ComparerOptions feature is unavailable. Both labels sit in the second
 * column of the base filter panel, beside the filter control.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.Shell.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using Devart.SytaTor;

namespace Devart.SytaTor.Compare.Wizards
{
    public class CompareOptionsEditControl : OptionsEditControl
    {
        private LabelControl linkSaveArguments;
        private LabelControl lbWarningMessage;

        /// <summary>
        /// Raised when the save-arguments link is clicked; the sender is the link label.
        /// </summary>
        public EventHandler SaveArgumentsToFile;
                
        public CompareOptionsEditControl()
        {
            this.InitializeComponent();
            // The resource strings replace the texts set in InitializeComponent, so this call must
            // come before the href wrapping below.
            this.InitializeStringTable();

            // Because AllowHtmlString is on, wrapping the whole text in href makes it a single
            // hyperlink that raises HyperlinkClick.
            linkSaveArguments.Text = "<href>" + linkSaveArguments.Text + "</href>";

            if (!ServiceManager.Features.IsAvailable("ComparerOptions"))
            {
                lbWarningMessage.Visible = true;
                // The image list and the index both come from the shell's global images, so the
                // index refers to the list it was taken from.
                lbWarningMessage.Appearance.ImageList = ServiceManager.Images.ImageList;
                lbWarningMessage.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(21);
            }
        }

        public bool LinkSaveArgumentsVisibility
        {
            get
            {
                return linkSaveArguments.Visible;
            }
            set
            {
                linkSaveArguments.Visible = value;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// Rebuilds the base pnFilter as a two-by-two grid with 35/65 percent columns. The filter
        /// control goes in column 0, row 0; the link in column 1, row 0; the warning in column 1,
        /// row 1.
        /// </summary>
        private void InitializeComponent()
        {
            linkSaveArguments = new DevExpress.XtraEditors.LabelControl();
            lbWarningMessage = new DevExpress.XtraEditors.LabelControl();
            SuspendLayout();
            // 
            // fbFilters
            // 
            FilterControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            FilterControl.Width = 150;
            // 
            // pnFilter
            // 
            pnFilter.RowStyles.Clear();
            pnFilter.RowCount = 2;
            pnFilter.RowStyles.Add(new RowStyle());
            pnFilter.RowStyles.Add(new RowStyle());
            pnFilter.ColumnStyles.Clear();
            pnFilter.ColumnCount = 2;
            pnFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));
            pnFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65));
            pnFilter.Controls.Add(FilterControl, 0, 0);     // col, row
            pnFilter.Controls.Add(linkSaveArguments, 1, 0);
            pnFilter.Controls.Add(lbWarningMessage, 1, 1);
            // 
            // linkSaveArguments
            // 
            linkSaveArguments.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            linkSaveArguments.AllowHtmlString = true;
            linkSaveArguments.AutoSize = true;
            linkSaveArguments.Name = "linkSaveArguments";
            linkSaveArguments.Location = new Point(134, 9);
            linkSaveArguments.Text = "Sa&ve settings to a command line arguments file...";
            linkSaveArguments.HyperlinkClick += new HyperlinkClickEventHandler(linkSaveArguments_HyperlinkClick);
            // 
            // lbWarningMessage
            // 
            lbWarningMessage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lbWarningMessage.AutoSize = true;
            lbWarningMessage.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            lbWarningMessage.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            lbWarningMessage.ImageAlignToText = ImageAlignToText.LeftTop;
            lbWarningMessage.Name = "lbWarningMessage";
            lbWarningMessage.Location = new Point(86, 9);
            lbWarningMessage.Text = "WARNING: Options are available only in Standard edition.";
            lbWarningMessage.Visible = false;
            // 
            // CompareOptionsEditControl
            // 
            ResumeLayout(false);
        }

        private void InitializeStringTable()
        {
            linkSaveArguments.Text = CompareRes.CompareOptionsEditControl_linkSaveArguments_Text;
            lbWarningMessage.Text = CompareRes.CompareOptionsEditControl_lbWarningMessage_Text;
        }

        private void linkSaveArguments_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // Forwards the click only when a handler is attached.
            if (SaveArgumentsToFile != null)
                SaveArgumentsToFile(sender, e);
        }
    }
}
