using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraEditors;

using Devart.Shell.Common;
using Devart.Shell.UI;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// </summary>
	public class SaveItem
	{
		/// <summary>
		/// Document/object being saved.
		/// </summary>
		public object Item;
		/// <summary>
		/// Specifies whether the item is initially selected.
		/// </summary>
		public bool Select;
		bool indent;

		/// <summary>
		/// Initializes a new instance of the SaveItem class with the specified document and a value specifying
		/// whether to indent the item from others and another value specifying whether the item is initially selected.
		/// </summary>
		/// <param name="item">The same as <see cref="Item"/> description.</param>
		/// <param name="indent">An initial value for the <see cref="indent"/> field.</param>
		/// <param name="select">The same as <see cref="Select"/> description.</param>
		public SaveItem(object item, bool indent, bool select)
		{
			Item = item;
			this.Select = select;
			this.indent = indent;
		}

		/// <summary>
		/// </summary>
		public override string ToString()
		{
			string str = Item.ToString();
			if (indent) str = "  " + str;
			return str;
		}
	}

	/// <summary>
	/// </summary>
	public class SavePromptForm : SizeableDialog
	{
		bool _allowSelectItems = true;

		/// <summary>
		/// Initializes a new instance of the SavePromptForm class with the specified list of objects.
		/// </summary>
		public SavePromptForm(List<SaveItem> saveItems)
		{
			InitializeComponent();
			InitializeStrings();

			foreach (SaveItem item in saveItems)
				lbxDocuments.Items.Add(item);
			Text = ServiceManager.Shell.ApplicationName;

			HelpKeyword = CommonHelpKeywords.SavePrompt;
		}

		/// <summary>
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			if (lbxDocuments != null)
				lbxDocuments.Items.Clear();
			lbxDocuments = null;

			base.Dispose(disposing);
		}

		/// <summary>
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			for (int i = 0; i < lbxDocuments.Items.Count; i++)
				lbxDocuments.SetSelected(i, ((SaveItem)lbxDocuments.Items[i]).Select);
			btYes.Focus();
		}

		/// <summary>
		/// Specifies whether the Cancel button is enabled.
		/// </summary>
		public bool ShowCancelButton
		{
			get { return btCancel.Enabled; }
			set
			{
				if (value == btCancel.Enabled)
					return;
				btCancel.Enabled = value;
			}
		}

		/// <summary>
		/// Specifies whether it is possible to select items.
		/// </summary>
		public bool AllowSelectItems
		{
			get { return _allowSelectItems; }
			set { _allowSelectItems = value; }
		}

		/// <summary>
		/// Gets the collection of selected items.
		/// </summary>
		/// <returns></returns>
		public ICollection GetSelectedItems()
		{
			return lbxDocuments.SelectedItems;
		}

		#region Designer
		private System.ComponentModel.Container components;
		private LabelControl lbPrompt;
		private ListBoxControl lbxDocuments;
		private SimpleButton btYes;
		private SimpleButton btNo;
		private SimpleButton btCancel;

		void InitializeComponent()
		{
			this.lbPrompt = new LabelControl();
			this.lbxDocuments = new ListBoxControl();
			this.btYes = new SimpleButton();
			this.btNo = new SimpleButton();
			this.btCancel = new SimpleButton();
			this.SuspendLayout();

			// 
			// lbPrompt
			// 
			this.lbPrompt.AutoSize = true;
			this.lbPrompt.Location = new System.Drawing.Point(11, 8);
			this.lbPrompt.Name = "lbPrompt";
			this.lbPrompt.Size = new System.Drawing.Size(190, 14);
			this.lbPrompt.TabIndex = 4;
			this.lbPrompt.Text = "&Save changes to the following items?";

			// 
			// lbxDocuments
			// 
			this.lbxDocuments.HorizontalScrollbar = true;
			this.lbxDocuments.ImeMode = System.Windows.Forms.ImeMode.On;
			this.lbxDocuments.Location = new System.Drawing.Point(11, 26);
			this.lbxDocuments.Name = "lbxDocuments";
			this.lbxDocuments.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lbxDocuments.Size = new System.Drawing.Size(356, 173);
			this.lbxDocuments.TabIndex = 5;

			// 
			// btYes
			// 
			this.btYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btYes.Location = new System.Drawing.Point(132, 229);
			this.btYes.Name = "btYes";
			this.btYes.Size = new System.Drawing.Size(75, 23);
			this.btYes.TabIndex = 0;
			this.btYes.Text = "&Yes";

			// 
			// btNo
			// 
			this.btNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btNo.Location = new System.Drawing.Point(212, 229);
			this.btNo.Name = "btNo";
			this.btNo.Size = new System.Drawing.Size(75, 23);
			this.btNo.TabIndex = 1;
			this.btNo.Text = "&No";

			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(292, 229);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Cancel";

			// 
			// SavePromptForm
			// 
			this.AcceptButton = this.btYes;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(378, 263);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.btCancel,
				this.btNo,
				this.btYes,
				this.lbxDocuments,
				this.lbPrompt});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SavePromptForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		void InitializeStrings()
		{
			lbPrompt.Text = ControlsRes.SavePromptForm_lbPrompt_Text;
			btYes.Text = ControlsRes.SavePromptForm_btYes_Text;
			btNo.Text = ControlsRes.SavePromptForm_btNo_Text;
			btCancel.Text = ControlsRes.SavePromptForm_btCancel_Text;
		}
		#endregion
	}
}
