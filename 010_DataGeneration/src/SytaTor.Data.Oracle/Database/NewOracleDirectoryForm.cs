/*
 * Modal dialog that asks for an alias and a path for a new Oracle directory. The OK button sets
 * DialogResult to OK, which closes the form. OnClosing then trims both boxes into the alias and
 * path properties and keeps the form open, with a warning, while either one is empty. Cancel
 * closes without validation. Callers read GetDirectoryAlias and GetDirectoryPath after a dialog
 * result of OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Devart.SytaTor.Oracle;
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace BrpgEGAbUKRLec6yI8i
{
    internal sealed class NewOracleDirectoryForm : SizeableDialog
    {
        /// <summary>
        /// Filled from the trimmed alias box only when the dialog closes with OK, so it holds no
        /// edits from a cancelled dialog.
        /// </summary>
        private string directoryAlias;
        private string directoryPath;
        private LabelControl aliasLabel;
        private TextEdit aliasEdit;
        private TextEdit pathEdit;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private LabelControl pathLabel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewOracleDirectoryForm()
        {
            InitializeComponent();
            LocalizeComponent();
            // The fields are still unset at this point, so a null value shows as an empty box
            // rather than leaving null in the edit.
            aliasEdit.Text = GetDirectoryAlias() ?? string.Empty;
            pathEdit.Text = GetDirectoryPath() ?? string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public string GetDirectoryAlias()
        {
            return directoryAlias;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetDirectoryAlias(string value)
        {
            directoryAlias = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public string GetDirectoryPath()
        {
            return directoryPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetDirectoryPath(string value)
        {
            directoryPath = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosing(CancelEventArgs e)
        {
            // Validation runs only for OK. Cancel, the Escape key and the close box reach
            // base.OnClosing directly.
            if (DialogResult == DialogResult.OK)
            {
                // Text is trimmed before it is stored, so input that is only spaces counts as
                // empty and fails the check below.
                SetDirectoryAlias(aliasEdit.Text.Trim());
                SetDirectoryPath(pathEdit.Text.Trim());
                // The alias is checked before the path. With both empty, only the alias warning
                // appears, and the path is checked on the next OK.
                if (string.IsNullOrEmpty(GetDirectoryAlias()))
                {
                    // Setting Cancel keeps the dialog open. The stored values already hold the
                    // trimmed text, and focus with selection moves to the empty box.
                    e.Cancel = true;
                    ServiceManager.Messages.ShowWarning(this, OracleCompareSR.EmptyDirectoryAlias);
                    aliasEdit.Focus();
                    aliasEdit.SelectAll();
                    return;
                }
                if (string.IsNullOrEmpty(GetDirectoryPath()))
                {
                    e.Cancel = true;
                    ServiceManager.Messages.ShowWarning(this, OracleCompareSR.EmptyDirectoryPath);
                    pathEdit.Focus();
                    pathEdit.SelectAll();
                    return;
                }
            }
            base.OnClosing(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            aliasLabel = new LabelControl();
            aliasEdit = new TextEdit();
            pathLabel = new LabelControl();
            pathEdit = new TextEdit();
            cancelButton = new SimpleButton();
            okButton = new SimpleButton();
            SuspendLayout();
            aliasLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            aliasLabel.Location = new Point(13, 13);
            aliasLabel.Name = "lbAlias";
            aliasLabel.TabIndex = 0;
            aliasLabel.Text = "Directory &alias:";
            aliasEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            aliasEdit.Location = new Point(13, 30);
            aliasEdit.Name = "edAlias";
            aliasEdit.Size = new Size(267, 20);
            aliasEdit.TabIndex = 1;
            pathLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            pathLabel.Location = new Point(13, 55);
            pathLabel.Name = "lbDirectory";
            pathLabel.TabIndex = 2;
            pathLabel.Text = "Directory &path:";
            pathEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pathEdit.Location = new Point(13, 72);
            pathEdit.Name = "ebPath";
            pathEdit.Size = new Size(267, 20);
            pathEdit.TabIndex = 3;
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.Location = new Point(205, 108);
            cancelButton.Name = "btCancel";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 5;
            cancelButton.Text = "&Cancel";
            okButton.Location = new Point(124, 108);
            okButton.Name = "btOK";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 4;
            okButton.Text = "&OK";
            okButton.Click += new EventHandler(OnOkButtonClick);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(292, 141);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Controls.Add(pathEdit);
            Controls.Add(pathLabel);
            Controls.Add(aliasEdit);
            Controls.Add(aliasLabel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NewOracleDirectoryForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create new directory";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The designer texts set in InitializeComponent are overwritten with resource strings.
        /// This must run after InitializeComponent, which creates the controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LocalizeComponent()
        {
            aliasLabel.Text = OracleCompareRes.NewOracleDirectoryForm_lbAlias_Text;
            pathLabel.Text = OracleCompareRes.NewOracleDirectoryForm_lbDirectory_Text;
            cancelButton.Text = OracleCompareRes.NewOracleDirectoryForm_btCancel_Text;
            okButton.Text = OracleCompareRes.NewOracleDirectoryForm_btOK_Text;
            Text = OracleCompareRes.NewOracleDirectoryForm_this_Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // For a modal form, setting DialogResult closes it, which runs the validation in
            // OnClosing.
            DialogResult = DialogResult.OK;
        }
    }
}
