/*
 * A modal dialog that edits one int or string value. The constructor shows a combo box for int
 * data or a text box for string data, and which of them is enabled decides the mode from then on.
 * Clicking OK reads the enabled editor into Result. An int must parse in the current culture and
 * lie between 1 (or 0 when AllowZeroValue is set) and MaxValue; if not, a MessageException is
 * thrown and the dialog stays open. UsePasswordChar, SetEditorMask, SetEditorItems and
 * SetCurrentItem tune the editors after construction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;

using Devart.Shell.Common;

namespace Devart.Shell.Controls
{
  public class CustomValueEditor : SizeableDialog
  {
    private SimpleButton btCancel;
    private SimpleButton btOk;
    private LabelControl lbCaption;
    private ComboBoxEdit cbIntValue;
    private TextEdit edStringValue;
    private bool allowZeroValue;
    private object result;
    private TableLayoutPanel tlpLayout;
    private System.ComponentModel.Container components;
    private int maxValue = Int32.MaxValue;

    /// <summary>
    ///  Consturctor
    /// </summary>
    /// <param name="data">Editable object</param>
    /// <param name="paramCaption">String paramater</param>
    /// <param name="formCaption">Form caption</param>
    /// <param name="okButtonCaption">Text on 'Ok' button</param>
    public CustomValueEditor(object data, string paramCaption, string formCaption, string okButtonCaption)
      : this(data, paramCaption)
    {
      // Runs after the two-argument constructor, so it overrides the localized caption and OK
      // text.
      this.Text = formCaption;
      this.btOk.Text = okButtonCaption;
    }


    /// <summary>
    /// Consturctor
    /// </summary>
    /// <param name="data">Editable object</param>
    /// <param name="paramCaption">String paramater</param>
    public CustomValueEditor(object data, string paramCaption)
      : this()
    {
      this.lbCaption.Text = paramCaption;
      // Exactly one editor is shown and enabled. Any other data type is rejected, so the Enabled
      // checks in other members always find one mode.
      if (data is int)
      {
        this.cbIntValue.Text = data.ToString();
        this.cbIntValue.Visible = true;
        this.cbIntValue.Enabled = true;
        this.ActiveControl = this.cbIntValue;
      }
      else
        if (data is string)
        {
          this.edStringValue.Text = data.ToString();
          this.edStringValue.Visible = true;
          this.edStringValue.Enabled = true;
          this.ActiveControl = this.edStringValue;
        }
        else 
          throw new System.ArgumentException("Unsupported type of parameter", "data");

      //stretch the form
      int availableWidth = lbCaption.Left;
      // The label's left offset serves as a margin on both sides: a label at left 2 and width 400
      // needs a width of at least 404.
      int minFormWidth = lbCaption.Width + availableWidth * 2;
      if (minFormWidth > this.Width)
        this.Width = minFormWidth;      
    }

    /// <summary>
    ///  Consturctor
    /// </summary>
    protected CustomValueEditor()
    {
      // Controls must exist before LocalizeDesign sets their texts.
      InitializeComponent();
      LocalizeDesign();
      this.HelpKeyword = CommonHelpKeywords.OptionValueEditor;
    }

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing">disposing</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }   

    /// <summary>
    /// Allow ZeroValue 
    /// </summary>
    public bool AllowZeroValue
    {
      get { return this.allowZeroValue; }
      set { this.allowZeroValue = value; }
    }

    public int MaxValue
    {
      get { return this.maxValue; }
      set { this.maxValue = value; }
    }

    public object Result
    {
      get { return this.result; }
    }

    /// <summary>
    /// Valid only in string mode. In int mode both the getter and the setter throw
    /// InvalidOperationException.
    /// </summary>
    public bool UsePasswordChar
    {
      get
      {
        if (this.edStringValue.Enabled)
          return this.edStringValue.Properties.UseSystemPasswordChar;
        throw new InvalidOperationException();
      }
      set
      {
        if (this.edStringValue.Enabled)
        {
          this.edStringValue.Properties.UseSystemPasswordChar = value;
          // Hidden input is limited to 20 characters, and 0 removes the limit again.
          this.edStringValue.Properties.MaxLength = this.edStringValue.Properties.UseSystemPasswordChar ? 20 : 0;
        }
        else
          throw new InvalidOperationException();
      }
    }

    public new string HelpKeyword
    {
      get { return base.HelpKeyword; }
      set { base.HelpKeyword = value; }
    }

    public void SetEditorItems(string[] items)
    {
      // Null leaves the current list, which at first is 10, 100, 1000 and 10000.
      if (items == null)
        return;
      this.cbIntValue.Properties.Items.Clear();
      this.cbIntValue.Properties.Items.AddRange(items);
    }

    public void SetEditorMask(string mask, MaskType maskType)
    {
      // The mask goes to both editors, whatever the mode.
      this.cbIntValue.Properties.Mask.EditMask = mask;
      this.cbIntValue.Properties.Mask.MaskType = maskType;
      this.edStringValue.Properties.Mask.EditMask = mask;
      this.edStringValue.Properties.Mask.MaskType = maskType;
    }

    public void SetCurrentItem(string item)
    {
      // A null or empty item leaves the selection as it is.
      if (string.IsNullOrEmpty(item))
        return;
      cbIntValue.SelectedItem = item;
    }

    #region Windows Form Designer generated code
    /// <summary>
    ///  This method is required for Windows Forms designer support. Do not change the contents of this method.
    /// </summary>
    private void InitializeComponent()
    {
      this.lbCaption = new DevExpress.XtraEditors.LabelControl();
      this.cbIntValue = new DevExpress.XtraEditors.ComboBoxEdit();
      this.edStringValue = new DevExpress.XtraEditors.TextEdit();
      this.btOk = new DevExpress.XtraEditors.SimpleButton();
      this.btCancel = new DevExpress.XtraEditors.SimpleButton();
      this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.cbIntValue.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edStringValue.Properties)).BeginInit();
      this.tlpLayout.SuspendLayout();
      this.SuspendLayout();
      // 
      // lbCaption
      // 
      this.lbCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
      this.lbCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.tlpLayout.SetColumnSpan(this.lbCaption, 3);
      this.lbCaption.Location = new System.Drawing.Point(2, 0);
      this.lbCaption.Margin = new System.Windows.Forms.Padding(2, 0, 0, 8);
      this.lbCaption.Name = "lbCaption";
      this.lbCaption.Size = new System.Drawing.Size(320, 0);
      this.lbCaption.TabIndex = 0;
      // 
      // cbIntValue
      // 
      this.cbIntValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpLayout.SetColumnSpan(this.cbIntValue, 3);
      this.cbIntValue.Enabled = false;
      this.cbIntValue.Location = new System.Drawing.Point(0, 28);
      this.cbIntValue.Margin = new System.Windows.Forms.Padding(0);
      this.cbIntValue.Name = "cbIntValue";
      this.cbIntValue.Properties.Items.AddRange(new object[] {
            "10",
            "100",
            "1000",
            "10000"});
      this.cbIntValue.Size = new System.Drawing.Size(322, 20);
      this.cbIntValue.TabIndex = 1;
      this.cbIntValue.Visible = false;
      // 
      // edStringValue
      // 
      this.edStringValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpLayout.SetColumnSpan(this.edStringValue, 3);
      this.edStringValue.Enabled = false;
      this.edStringValue.Location = new System.Drawing.Point(0, 8);
      this.edStringValue.Margin = new System.Windows.Forms.Padding(0);
      this.edStringValue.Name = "edStringValue";
      this.edStringValue.Size = new System.Drawing.Size(322, 20);
      this.edStringValue.TabIndex = 1;
      this.edStringValue.Visible = false;
      // 
      // btOk
      // 
      this.btOk.Location = new System.Drawing.Point(160, 56);
      this.btOk.Margin = new System.Windows.Forms.Padding(0, 8, 8, 0);
      this.btOk.Name = "btOk";
      this.btOk.Size = new System.Drawing.Size(79, 25);
      this.btOk.TabIndex = 2;
      this.btOk.Text = "OK";
      this.btOk.Click += new System.EventHandler(this.btOk_Click);
      // 
      // btCancel
      // 
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(247, 56);
      this.btCancel.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(75, 25);
      this.btCancel.TabIndex = 3;
      this.btCancel.Text = "Cancel";
      // 
      // tlpLayout
      // 
      this.tlpLayout.AutoSize = true;
      this.tlpLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlpLayout.ColumnCount = 3;
      this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpLayout.Controls.Add(this.btCancel, 2, 3);
      this.tlpLayout.Controls.Add(this.lbCaption, 0, 0);
      this.tlpLayout.Controls.Add(this.edStringValue, 0, 1);
      this.tlpLayout.Controls.Add(this.cbIntValue, 0, 2);
      this.tlpLayout.Controls.Add(this.btOk, 1, 3);
      this.tlpLayout.Location = new System.Drawing.Point(8, 8);
      this.tlpLayout.Margin = new System.Windows.Forms.Padding(8);
      this.tlpLayout.Name = "tlpLayout";
      this.tlpLayout.RowCount = 4;
      this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpLayout.Size = new System.Drawing.Size(322, 81);
      this.tlpLayout.TabIndex = 1;
      // 
      // CustomValueEditor
      // 
      this.AcceptButton = this.btOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(340, 98);
      this.Controls.Add(this.tlpLayout);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "CustomValueEditor";
      this.Text = "Edit Value";
      ((System.ComponentModel.ISupportInitialize)(this.cbIntValue.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edStringValue.Properties)).EndInit();
      this.tlpLayout.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }


    #endregion

    private void LocalizeDesign()
    {
      this.btCancel.Text = ControlsRes.CustomValueEditor_btCancel_Text;
      this.btOk.Text = ControlsRes.CustomValueEditor_btOk_Text;
      this.Text = ControlsRes.CustomValueEditor_this_Text;
    }   

    private void btOk_Click(object sender, EventArgs e)
    {
      //filter string values
      if (this.edStringValue.Enabled)
      {
        // String mode accepts the text without any check.
        this.result = this.edStringValue.Text;
        this.DialogResult = DialogResult.OK;
        return;
      }
      // Example: with AllowZeroValue off and MaxValue 100, "0" and "101" are rejected, "100" is
      // accepted, and "abc" fails inside Convert.
      int minValue = this.allowZeroValue ? 0 : 1;
      try
      {
        int v = Convert.ToInt32(cbIntValue.Text, System.Globalization.CultureInfo.CurrentCulture);
        if (v < minValue || v > this.maxValue)
          throw new MessageException(ErrorsRes.InvalidValue);
        this.result = v;
        this.DialogResult = DialogResult.OK;
      }
      catch (Exception ex)
      {
        // The range error thrown inside the try is caught here too and rethrown wrapped.
        // DialogResult stays unset, so the dialog stays open with focus back on the combo box.
        cbIntValue.Focus();
        throw new MessageException(ErrorsRes.InvalidValue, ex);
      }      
    }

   

  }
}
