/*
 * Shows a check box that switches a path text box and a browse button on or off together. The
 * designer creates the edit and the button disabled. Each change of the check box updates their
 * enabled state and then raises CheckStateChanged with the new value. Caption, Checked and Path
 * read and write the inner controls directly, with no copy of their own.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare.Wizards
{
  /// <summary>
  /// Represents a control that displays a TextEdit, SimpleButton and CheckBox.
  /// </summary>
  public class BrowsePathControl : ScalableControl
  {
    #region fields

    protected CheckEdit chkCheckBox;
    protected TextEdit edEdit;
    protected SimpleButton btBrowse;

    #endregion



    #region constructors

    public BrowsePathControl()
    {
      InitializeComponent();

      // The handler is attached only after InitializeComponent has created the check box, because
      // the field is null until then.
      chkCheckBox.CheckedChanged += chk_CheckedChanged;
    }

    #endregion




    #region properties

    public TextEdit TextEdit
    {
      get { return edEdit; }
    }


    public CheckEdit CheckEdit
    {
      get { return chkCheckBox; }
    }


    public string Caption
    {
      set { CheckEdit.Properties.Caption = value; }
      get { return CheckEdit.Properties.Caption; }
    }


    public bool Checked
    {
      set { CheckEdit.Checked = value; }
      get { return CheckEdit.Checked; }
    }


    public string Path
    {
      set { TextEdit.Text = value; }
      get { return TextEdit.Text; }
    }


    public SimpleButton ButtonEdit
    {
      get { return btBrowse; }
    }


    #endregion



    #region methods

    /// <summary>
    /// This brings the edit and button in line with the current check state without raising
    /// CheckStateChanged, for example after Checked is set while nothing changes.
    /// </summary>
    public void UpdateControlsState()
    {
      edEdit_UpdateControlState(chkCheckBox.Checked);
    }


    #endregion



    #region events

    public event EventHandler<CheckedEventArgs> CheckStateChanged;

    #endregion




    #region eventHandlers

    /// <summary>
    /// The controls are updated before the event is raised, so subscribers already see the edit and
    /// button matching the new check state.
    /// </summary>
    private void chk_CheckedChanged(object sender, EventArgs e)
    {
      UpdateControlsState();

      if (CheckStateChanged != null)
        CheckStateChanged(this, new CheckedEventArgs(chkCheckBox.Checked));
    }


    private void edEdit_UpdateControlState(bool Enabled)
    {
      // One flag drives both controls, so the text and its browse button are never enabled apart
      // from each other.
      edEdit.Enabled = btBrowse.Enabled = Enabled;
    }

    #endregion

    #region Designer

    private void InitializeComponent()
    {
        this.edEdit = new DevExpress.XtraEditors.TextEdit();
        this.chkCheckBox = new DevExpress.XtraEditors.CheckEdit();
        this.btBrowse = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.edEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkCheckBox.Properties)).BeginInit();
        this.chkCheckBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // edEdit
        // 
        this.edEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
        this.edEdit.Enabled = false;
        this.edEdit.Location = new System.Drawing.Point(18, 25);
        this.edEdit.Name = "edEdit";
        this.edEdit.Size = new System.Drawing.Size(288, 20);
        this.edEdit.TabIndex = 2;
        // 
        // chkCheckBox
        // 
        this.chkCheckBox.Location = new System.Drawing.Point(0, 0);
        this.chkCheckBox.Name = "chkCheckBox";
        this.chkCheckBox.Properties.AutoWidth = true;
        this.chkCheckBox.Size = new System.Drawing.Size(155, 18);
        this.chkCheckBox.TabIndex = 1;
        //
        // btBrowse
        // 
        this.btBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btBrowse.Enabled = false;
        this.btBrowse.Location = new System.Drawing.Point(311, 23);
        this.btBrowse.Name = "btBrowse";
        this.btBrowse.Size = new System.Drawing.Size(75, 23);
        this.btBrowse.TabIndex = 3;
        // 
        // BrowseControl
        // 
        this.Controls.Add(this.edEdit);
        this.Controls.Add(this.chkCheckBox);
        this.Controls.Add(this.btBrowse);
        this.Controls.Add(this.edEdit);
        this.Controls.Add(this.chkCheckBox);
        this.Controls.Add(this.btBrowse);
        this.Name = "BrowseControl";
        this.Size = new System.Drawing.Size(386, 45);
        this.chkCheckBox.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.edEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkCheckBox.Properties)).EndInit();
        this.ResumeLayout(false);
    }


    #endregion Designer
  }
}
