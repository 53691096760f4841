/*
 * Lets the user build a list of tablespace data files and type tablespace and owner filters, then
 * copies them into the ImportWizard when the page saves its state. The Add, Remove and Clear
 * buttons edit the list box, and each calls UpdateButtons so that CanContinue is checked again; it
 * needs at least one file. The owners check box disables the owner field, stores the choice in the
 * wizard at once and asks the wizard to rebuild its page sequence.
 */
using System;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Oracle;
using System.Windows.Forms;
using System.Collections.Generic;

#region Define alias
using GlossaryRes = Devart.Shell.GlossaryRes;
#endregion

namespace Devart.SytaTor.Wizards.Export
{
	public class ImportSpacePage : WizardPage
	{
		#region Fields

		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.LabelControl lbDataFiles;
		private DevExpress.XtraEditors.TextEdit edOwners;
		private DevExpress.XtraEditors.ListBoxControl lbxDataFiles;
		private DevExpress.XtraEditors.LabelControl lbSpaces;
		private DevExpress.XtraEditors.TextEdit edSpaces;
		private DevExpress.XtraEditors.LabelControl lbOwners;
		private DevExpress.XtraEditors.SimpleButton btClear;
		private DevExpress.XtraEditors.SimpleButton btRemove;
		private DevExpress.XtraEditors.SimpleButton btAdd;
		private DevExpress.XtraEditors.CheckEdit chkOwners;
		/// <summary>
		/// Owning wizard, written to by SaveState and by the owners check box handler.
		/// </summary>
		private ImportWizard fWizard;
		#endregion

		#region Constructors

		/// <summary>
		/// <para> Creates an instance of <see cref="ImportSpacePage"/> class. </para>
		/// </summary>
		/// <param name="wizard">an object that implements the <see cref="Devart.Shell.IWizard"/> interface and that is the container of the page created.</param>
		/// <see cref="Devart.Shell.IWizard">IWizard Interface</see>
		public ImportSpacePage(IWizard wizard) : base(wizard)
		{
			InitializeComponent();
			// Replaces the designer's literal captions with localized resource strings, so it must
			// run after InitializeComponent has created the controls.
			InitializeComponentI18N();
			// Assigned only after both initializers have run; a wizard that is not an ImportWizard
			// makes this cast throw InvalidCastException.
			fWizard = (ImportWizard)wizard;
		}

		#endregion
		#region Destructor

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties

		protected override bool CanContinue
		{
			get {return lbxDataFiles.Items.Count > 0;}
		}
		#endregion

		#region Methods
		#region Overrides

		public override void SaveState()
		{
			base.SaveState();

			fWizard.UsersSelect = chkOwners.Checked;

			string s = string.Empty;
			// Each file name is wrapped as Quote + name + QuoteComa, so n files give n entries,
			// each followed by that separator.
			for (int i = 0; i < lbxDataFiles.Items.Count; i++)
				s += Constants.Quote + lbxDataFiles.Items[i] + Constants.QuoteComa;
			// Cuts the last two characters off the joined string; the length check keeps Remove
			// from getting a negative index and throwing when no files are listed.
			if (s.Length > 0)
				s = s.Remove(s.Length - 2, 2);
			fWizard.Datafiles = s;

			// When owners are to be chosen from the available users, the typed owner text is
			// ignored and an empty string is stored.
			fWizard.Owners = chkOwners.Checked ? string.Empty : edOwners.Text;
			fWizard.TableSpaces = edSpaces.Text;
		}

		#endregion
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbDataFiles = new DevExpress.XtraEditors.LabelControl();
			this.btClear = new DevExpress.XtraEditors.SimpleButton();
			this.btRemove = new DevExpress.XtraEditors.SimpleButton();
			this.btAdd = new DevExpress.XtraEditors.SimpleButton();
			this.lbxDataFiles = new DevExpress.XtraEditors.ListBoxControl();
			this.lbSpaces = new DevExpress.XtraEditors.LabelControl();
			this.edSpaces = new DevExpress.XtraEditors.TextEdit();
			this.lbOwners = new DevExpress.XtraEditors.LabelControl();
			this.edOwners = new DevExpress.XtraEditors.TextEdit();
			this.chkOwners = new DevExpress.XtraEditors.CheckEdit();
			this.SuspendLayout();
			// 
			// lbDataFiles
			// 
			this.lbDataFiles.AutoSize = true;
			this.lbDataFiles.Location = new System.Drawing.Point(32, 16);
			this.lbDataFiles.Name = "lbDataFiles";
			this.lbDataFiles.Size = new System.Drawing.Size(128, 24);
			this.lbDataFiles.TabIndex = 0;
			this.lbDataFiles.Text = "Tablespace data &files:";
			// 
			// btAdd
			// 
			this.btAdd.Location = new System.Drawing.Point(408, 32);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(75, 25);
			this.btAdd.TabIndex = 2;
			this.btAdd.Text = "&Add...";
			this.btAdd.Click += new EventHandler(btAdd_Click);
			// 
			// btRemove
			// 
			this.btRemove.Location = new System.Drawing.Point(408, 64);
			this.btRemove.Name = "btRemove";
			this.btRemove.Size = new System.Drawing.Size(75, 25);
			this.btRemove.TabIndex = 3;
			this.btRemove.Text = "&Remove";
			this.btRemove.Click += new EventHandler(btRemove_Click);
			// 
			// btClear
			// 
			this.btClear.Location = new System.Drawing.Point(408, 96);
			this.btClear.Name = "btClear";
			this.btClear.Size = new System.Drawing.Size(75, 25);
			this.btClear.TabIndex = 4;
			this.btClear.Text = "C&lear";
			this.btClear.Click += new EventHandler(btClear_Click);
			// 
			// lbxDataFiles
			// 
			this.lbxDataFiles.Location = new System.Drawing.Point(32, 32);
			this.lbxDataFiles.Name = "lbxDataFiles";
			this.lbxDataFiles.SelectionMode = SelectionMode.MultiExtended;
			this.lbxDataFiles.Size = new System.Drawing.Size(368, 95);
			this.lbxDataFiles.TabIndex = 1;
			// 
			// lbSpaces
			// 
			this.lbSpaces.AutoSize = true;
			this.lbSpaces.Location = new System.Drawing.Point(32, 152);
			this.lbSpaces.Name = "lbSpaces";
			this.lbSpaces.Size = new System.Drawing.Size(200, 16);
			this.lbSpaces.TabIndex = 5;
			this.lbSpaces.Text = "&Tablespaces for import (all if empty)";
			// 
			// edSpaces
			// 
			this.edSpaces.Location = new System.Drawing.Point(32, 168);
			this.edSpaces.Name = "edSpaces";
			this.edSpaces.Size = new System.Drawing.Size(368, 20);
			this.edSpaces.TabIndex = 6;
			this.edSpaces.Text = "";
			// 
			// lbOwners
			// 
			this.lbOwners.AutoSize = true;
			this.lbOwners.Location = new System.Drawing.Point(32, 208);
			this.lbOwners.Name = "lbOwners";
			this.lbOwners.Size = new System.Drawing.Size(200, 16);
			this.lbOwners.TabIndex = 7;
			this.lbOwners.Text = "Tablespaces &owners (all if empty)";
			// 
			// edOwners
			// 
			this.edOwners.Location = new System.Drawing.Point(32, 224);
			this.edOwners.Name = "edOwners";
			this.edOwners.Size = new System.Drawing.Size(216, 20);
			this.edOwners.TabIndex = 8;
			this.edOwners.Text = "";
			// 
			// chkOwners
			// 
			this.chkOwners.Location = new System.Drawing.Point(264, 224);
			this.chkOwners.Name = "chkOwners";
			this.chkOwners.Size = new System.Drawing.Size(152, 24);
			this.chkOwners.TabIndex = 9;
			this.chkOwners.Text = "&Select from available";
			this.chkOwners.CheckedChanged += new EventHandler(chkOwners_CheckedChanged);
			// 
			// ImportSpacePage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.chkOwners,
																		  this.edOwners,
																		  this.lbOwners,
																		  this.edSpaces,
																		  this.lbSpaces,
																		  this.btClear,
																		  this.btRemove,
																		  this.btAdd,
																		  this.lbxDataFiles,
																		  this.lbDataFiles});
			this.Location = new System.Drawing.Point(0, 72);
			this.Name = "ImportSpacePage";
			this.Size = new System.Drawing.Size(500, 270);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		private void btAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fileDlg = new OpenFileDialog();

			fileDlg.Multiselect = true;
			fileDlg.RestoreDirectory = true;
			fileDlg.Filter = string.Format("{0}|{1}", OracleSR.FileDbfFilter, GlossaryRes.AnyFileFilter);
			fileDlg.Title = OracleSR.FileDbfTitle;
			// Existence checks are off, so names of files that do not exist on this machine can be
			// entered and added as typed.
			fileDlg.CheckFileExists = false;
			fileDlg.CheckPathExists = false;

			if (fileDlg.ShowDialog(this) == DialogResult.OK)
			{
				// Names are appended without a duplicate check, so the same file can be listed
				// more than once.
				this.lbxDataFiles.Items.AddRange(fileDlg.FileNames);
				UpdateButtons();
			}
		}

		private void btRemove_Click(object sender, System.EventArgs e)
		{
			if (lbxDataFiles.SelectedItems.Count == 0)
				return;

			// Selected names are copied first because removing items while enumerating
			// SelectedIndices would shift the remaining indices.
			List<string> selected = new List<string>();
			foreach (int i in lbxDataFiles.SelectedIndices)
				selected.Add((string)lbxDataFiles.Items[i]);

			foreach (string file in selected)
				lbxDataFiles.Items.Remove(file);

			UpdateButtons();
		}

		private void btClear_Click(object sender, System.EventArgs e)
		{
			this.lbxDataFiles.Items.Clear();
			UpdateButtons();
		}

		private void chkOwners_CheckedChanged(object sender, System.EventArgs e)
		{
			edOwners.Enabled = !chkOwners.Checked;
			// The null check covers a change raised before the constructor has assigned fWizard.
			if (fWizard != null)
				fWizard.UsersSelect = chkOwners.Checked;

			((Devart.Shell.Wizards.Wizard)Wizard).ChangeSequence();
			UpdateButtons();
		}
		#endregion
		#region I18N

		private void InitializeComponentI18N()
		{
			lbDataFiles.Text = OracleWizardsRes.ImportSpacePage_lbDataFiles_Text;
			btAdd.Text = OracleWizardsRes.ImportSpacePage_btAdd_Text;
			btRemove.Text = OracleWizardsRes.ImportSpacePage_btRemove_Text;
			btClear.Text = OracleWizardsRes.ImportSpacePage_btClear_Text;
			lbSpaces.Text = OracleWizardsRes.ImportSpacePage_lbSpaces_Text;
			lbOwners.Text = OracleWizardsRes.ImportSpacePage_lbOwners_Text;
			chkOwners.Text = OracleWizardsRes.ImportSpacePage_chkOwners_Text;
		}

		#endregion
	}
}
