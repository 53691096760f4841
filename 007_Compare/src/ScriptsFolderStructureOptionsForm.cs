/*
 * Modal OK/Cancel dialog that hosts the structure options control. Show resolves the form from the
 * container and hands it a clone of the caller's group. Only when the dialog returns OK are the
 * edits copied back, so Cancel leaves the caller's group untouched. Reading Options pulls the grid
 * rows into the stored group each time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors;

namespace Devart.SytaTor.Compare
{
    using Resources=Devart.SytaTor.CompareRes;
    /// <summary>
    /// Dialog for editing the scripts folder structure options.
    /// </summary>
    public class ScriptsFolderStructureOptionsForm : SizeableDialog
    {
        #region Variables

        private DTableLayoutPanel layoutPanel;
        private ScriptsFolderStructureOptionsControl optionControl;
        private ScriptsFolderSynchronizationOptionGroup optionGroup;

        #endregion

        #region Constructors
        public ScriptsFolderStructureOptionsForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Options
        /// <summary>
        /// Gets or sets the Scripts Folder Synchronization option group.
        /// </summary>
        /// <value>ScriptsFolderSynchronizationOptionGroup.</value>
        public ScriptsFolderSynchronizationOptionGroup Options
        {
            get
            {
                // Reading this property has a side effect: the group's structure is rewritten from
                // the current grid rows.
                optionControl.GetOptions(optionGroup);
                return optionGroup;
            }
            set
            {
                optionGroup = value;
                // Must be assigned before the dialog is shown, because the control's handlers look
                // up subfolder names in this group.
                optionControl.SetOptions(optionGroup);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the options form as modal dialog box.
        /// </summary>
        /// <param name="container">The container used to create the dialog.</param>
        /// <param name="options">The options to edit.</param>
        public static void Show(IIocContainer container, ScriptsFolderSynchronizationOptionGroup options)
        {
            var dialog = container.Resolve<ScriptsFolderStructureOptionsForm>();
            // The form works on a clone so that a cancelled dialog leaves the caller's options as
            // they were.
            dialog.Options = (ScriptsFolderSynchronizationOptionGroup)options.Clone();
            if (DialogResult.OK == dialog.ShowDialog())
            {
                // Reading Options here runs GetOptions, which pulls the edited rows into the clone
                // before it is copied over the original.
                dialog.Options.CopyTo(options);
            }
        }

        #endregion

        protected override string HelpKeyword => DbHelpKeywords.ScriptsFolderStructureOptionsForm;

        /// <summary>
        /// Creates the options control to show as a page.
        /// </summary>
        protected virtual ScriptsFolderStructureOptionsControl CreateOptionsControl()
        {
            // Called from InitializeComponent during construction, so an override runs before a
            // derived class's constructor body.
            return new ScriptsFolderStructureOptionsControl();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            layoutPanel = new DTableLayoutPanel
            {
                Name = "tlpStructure",
                RowCount = 2,
                Padding = Paddings.DefaultPadding
            };
            layoutPanel.SuspendLayout();
            layoutPanel.InitColumnStyles(3, (0, new ColumnStyle(SizeType.Percent, 100F)));
            layoutPanel.InitRowStyles(2, (0, new RowStyle(SizeType.Percent, 100F)));
            // 
            // optionControl
            // 
            optionControl = CreateOptionsControl();
            this.optionControl.Name = "optionControl";
            this.optionControl.Dock = DockStyle.Fill;
            this.layoutPanel.SetColumnSpan(optionControl, 3);
            this.layoutPanel.Controls.Add(this.optionControl,0,0);

            DSimpleButton btOk = new DSimpleButton
            {
                Text = Resources.ScriptsFolderStructureOptionsForm_btOk_Text,
                DialogResult = DialogResult.OK
            };

            DSimpleButton btCancel = new DSimpleButton
            {
                Text = Resources.ScriptsFolderStructureOptionsForm_btCancel_Text,
                DialogResult = DialogResult.Cancel
            };
            btOk.Name = "btOk";
            btCancel.Name = "btCancel";
       
            this.layoutPanel.Controls.Add(btOk,1,1);
            this.layoutPanel.Controls.Add(btCancel,2,1);
            
            layoutPanel.ResumeLayout(false);
            this.Controls.Add(this.layoutPanel);
            this.AcceptButton = btOk;
            this.CancelButton = btCancel;
            this.ClientSize = new Size(800, 600);
            this.MinimumSize = new Size(512, 384);
            this.Name = "ScriptsFolderStructureOptionsForm";
            this.Text = Resources.ScriptsFolderStructureOptionsForm_this_Text;
        }

        #endregion
    }
}
