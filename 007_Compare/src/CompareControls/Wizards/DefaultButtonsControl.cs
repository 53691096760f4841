/*
 * Provides three buttons that save or restore a shared dictionary of option groups. AddOptions
 * merges groups into that dictionary. The two restore buttons pass it to OptionsUtils and then
 * raise LoadDefaults. The save button raises SaveDefaults first and then saves. OnResize pins the
 * control's height to the auto-sized layout panel, and InitializeText replaces the designer
 * captions with resource strings once the designer has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Compare.Wizards
{
  /// <summary>
  /// Provides a standard set of buttons to save/restore wizard's settings.
  /// </summary>
  public class DefaultButtonsControl : UserControl
  {
    #region fields

    private SimpleButton btSaveMyDefaults;
    private SimpleButton btMyDefaults;
    private SimpleButton btFactoryDefaults;
    private string pageId = null;
    private TableLayoutPanel tlpLayout;
    private Dictionary<string, IOptionGroup> optionsToTrack = new Dictionary<string, IOptionGroup>();

    #endregion



    #region constructors
    
    public DefaultButtonsControl()
    {
      InitializeComponent();
      InitializeText();
    }

    #endregion


    #region properties

    public string OptionsId
    {
      set { pageId = value; }
    }

    #endregion


    #region methods

    /// <summary>
    /// Each entry is copied with Dictionary.Add. A key that is already tracked throws
    /// ArgumentException, and the entries copied before it in the same call stay added.
    /// </summary>
    public void AddOptions(Dictionary<string, IOptionGroup> optionsToTrack)
    {
      foreach (var dict in optionsToTrack)
        this.optionsToTrack.Add(dict.Key, dict.Value);
    }

    #endregion


    /// <summary>
    /// The restore runs before LoadDefaults, so listeners see the values that were just restored.
    /// </summary>
    private void btMyDefaults_Click(object sender, EventArgs e)
    {
      OptionsUtils.RestoreMyDefaults(optionsToTrack, this);

      if (LoadDefaults != null)
        LoadDefaults(sender, e);
    }


    /// <summary>
    /// With no tracked groups, nothing is raised or saved. Otherwise SaveDefaults handlers run
    /// before OptionsUtils.SaveMyDefaults is called.
    /// </summary>
    private void btSaveMyDefaults_Click(object sender, EventArgs e)
    {
      if (optionsToTrack == null || optionsToTrack.Count == 0)
        return;

      if (SaveDefaults != null)
        SaveDefaults(sender, e);

      OptionsUtils.SaveMyDefaults(optionsToTrack);
    }


    /// <summary>
    /// This follows the same order as My Defaults: restore first, then LoadDefaults.
    /// </summary>
    private void btFactoryDefaults_Click(object sender, EventArgs e)
    {
      OptionsUtils.RestoreFactoryDefaults(optionsToTrack, this);

      if (LoadDefaults != null)
        LoadDefaults(sender, e);
    }

    #region overridden methods

    protected override void OnResize(EventArgs e)
    {
      // The designer sizes the control at 27 pixels high but the panel at 25, so any resize snaps
      // the height back to 25, the panel's height.
      Height = tlpLayout.Height;
      base.OnResize(e);
    }

    #endregion


    #region events

    public event EventHandler SaveDefaults;
    public event EventHandler LoadDefaults;

    #endregion

    private void InitializeComponent()
    {
	        this.btSaveMyDefaults = new DevExpress.XtraEditors.SimpleButton();
	        this.btFactoryDefaults = new DevExpress.XtraEditors.SimpleButton();
	        this.btMyDefaults = new DevExpress.XtraEditors.SimpleButton();
	        this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
	        this.tlpLayout.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // btSaveMyDefaults
	        // 
	        this.btSaveMyDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
	        this.btSaveMyDefaults.Location = new System.Drawing.Point(0, 0);
	        this.btSaveMyDefaults.Margin = new System.Windows.Forms.Padding(0);
	        this.btSaveMyDefaults.Name = "btSaveMyDefaults";
	        this.btSaveMyDefaults.Size = new System.Drawing.Size(130, 25);
	        this.btSaveMyDefaults.TabIndex = 10;
	        this.btSaveMyDefaults.Text = "&Save As My Defaults";
	        this.btSaveMyDefaults.Click += new System.EventHandler(this.btSaveMyDefaults_Click);
	        // 
	        // btFactoryDefaults
	        // 
	        this.btFactoryDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	        this.btFactoryDefaults.Location = new System.Drawing.Point(213, 0);
	        this.btFactoryDefaults.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
	        this.btFactoryDefaults.Name = "btFactoryDefaults";
	        this.btFactoryDefaults.Size = new System.Drawing.Size(130, 25);
	        this.btFactoryDefaults.TabIndex = 11;
	        this.btFactoryDefaults.Text = "&Devart Defaults";
	        this.btFactoryDefaults.Click += new System.EventHandler(this.btFactoryDefaults_Click);
	        // 
	        // btMyDefaults
	        // 
	        this.btMyDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	        this.btMyDefaults.Location = new System.Drawing.Point(351, 0);
	        this.btMyDefaults.Margin = new System.Windows.Forms.Padding(0);
	        this.btMyDefaults.Name = "btMyDefaults";
	        this.btMyDefaults.Size = new System.Drawing.Size(130, 25);
	        this.btMyDefaults.TabIndex = 12;
	        this.btMyDefaults.Text = "&My Defaults";
	        this.btMyDefaults.Click += new System.EventHandler(this.btMyDefaults_Click);
	        // 
	        // tlpLayout
	        // 
	        this.tlpLayout.AutoSize = true;
	        this.tlpLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	        this.tlpLayout.ColumnCount = 3;
	        this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
	        this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	        this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	        this.tlpLayout.Controls.Add(this.btSaveMyDefaults, 0, 0);
	        this.tlpLayout.Controls.Add(this.btMyDefaults, 2, 0);
	        this.tlpLayout.Controls.Add(this.btFactoryDefaults, 1, 0);
	        this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Top;
	        this.tlpLayout.Location = new System.Drawing.Point(0, 0);
	        this.tlpLayout.Name = "tlpLayout";
	        this.tlpLayout.RowCount = 1;
	        this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
	        this.tlpLayout.Size = new System.Drawing.Size(481, 25);
	        this.tlpLayout.TabIndex = 13;
	        // 
	        // DefaultButtonsControl
	        // 
	        this.Controls.Add(this.tlpLayout);
	        this.Name = "DefaultButtonsControl";
	        this.Size = new System.Drawing.Size(481, 27);
	        this.tlpLayout.ResumeLayout(false);
	        this.ResumeLayout(false);
	        this.PerformLayout();

    }

    /// <summary>
    /// This must run after InitializeComponent, or the designer's literal captions would overwrite
    /// the resource strings.
    /// </summary>
    private void InitializeText()
    {
      this.btSaveMyDefaults.Text = Devart.SytaTor.CompareRes.DefaultButtonsControl_btSaveMyDefaults_Text;
      this.btFactoryDefaults.Text = Devart.SytaTor.CompareRes.DefaultButtonsControl_btFactoryDefaults_Text;
      this.btMyDefaults.Text = Devart.SytaTor.CompareRes.DefaultButtonsControl_btMyDefaults_Text;
    }
  }
}
