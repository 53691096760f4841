/*
 * Lets the user pick one of the currently open projects as a comparison destination. At
 * construction, InitData fills a combo box from ServiceManager.Projects; if no project exists, the
 * picker is hidden and an information label is shown instead. DevartProject is the only supported
 * bindable property, and GetProperty and SetProperty read and write the combo box selection. Both
 * a user selection change and SetProperty raise BindablePropertyChanged. NeedChangeProvider and
 * Equals compare the selected project by reference against a provider or another destination.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Controls
{
  public class ProjectDestinationControl : ScalableControl, IDestination, IBindablePropertyProvider<DestinationProperty>
  {
    private LabelControl lbProject;
    private LabelControl lbInfo;
    private ComboBoxWithActiveItem cbProject;
    private TableLayoutPanel tlpLayout;

    /// <inheritdoc />
    public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> BindablePropertyChanged;

    /// <inheritdoc />
    public ProjectDestinationControl()
    {
      InitializeComponent();
      // Must run after InitializeComponent, so that the resource strings replace the designer
      // texts on labels that already exist.
      InitLanguage();
      InitData();
    }

    private void InitData()
    {
      cbProject.Properties.Items.BeginUpdate();
      // The finally block makes EndUpdate run even if enumerating the projects throws, so the item
      // list is not left in update mode.
      try
      {
        foreach (IProject project in ServiceManager.Projects.Projects)
          cbProject.Properties.Items.Add(project);

        // Selecting index 0 makes IsValid true as soon as any project exists; with none,
        // SelectedItem stays null and IsValid is false.
        if (cbProject.Properties.Items.Count > 0)
          cbProject.SelectedIndex = 0;
        else
        {
          lbProject.Visible = cbProject.Visible = false;
          lbInfo.Visible = true;
        }
      }
      finally
      {
        cbProject.Properties.Items.EndUpdate();
      }
    }

    private void OnBindablePropertyChanged(PropertyChangedEventArgs<DestinationProperty> args)
    {
      BindablePropertyChanged?.Invoke(this, args);
    }

    /// <inheritdoc />
    public StorageTypes Type
    {
      get { return StorageTypes.Project; }
    }

    /// <inheritdoc />
    public bool IsBusy
    {
      get { return false; }
    }

    /// <inheritdoc />
    public bool IsValid
    {
      get { return cbProject.SelectedItem != null; }
    }

    /// <inheritdoc />
    public bool CanCopy
    {
      get { return false; }
    }

    private object Project
    {
      get { return cbProject.SelectedItem; }
    }

    /// <inheritdoc />
    public bool IsPropertySupported(DestinationProperty destinationProperty)
    {
      return destinationProperty == DestinationProperty.DevartProject;
    }

    /// <inheritdoc />
    public object GetProperty(DestinationProperty property)
    {
      if (property == DestinationProperty.DevartProject)
        return this.Project;
      throw new NotSupportedException();
    }

    /// <inheritdoc />
    public void SetProperty(DestinationProperty property, object value)
    {
      if (property == DestinationProperty.DevartProject)
      {
        // Comparing by reference skips the assignment and the notification when the same project
        // is already selected.
        if (!ReferenceEquals(cbProject.SelectedItem, value))
        {
          cbProject.SelectedItem = value;
          OnBindablePropertyChanged(new PropertyChangedEventArgs<DestinationProperty>(property));
        }
      }
      else
        throw new NotSupportedException();
    }

    /// <inheritdoc />
    public void UpdateProperty(DestinationProperty property)
    {
    }

    /// <inheritdoc />
    public bool NeedChangeProvider(IMetadataProvider provider)
    {
      // Short-circuit evaluation means the cast is reached only for a non-null provider whose Type
      // is Project. Example: a project provider that wraps the selected project returns false, so
      // it is kept.
      return provider == null || provider.Type != StorageTypes.Project || !ReferenceEquals(((ProjectMetadataProvider) provider).Project, cbProject.SelectedItem);
    }

    /// <inheritdoc />
    public void CopyFrom(IDestination source)
    {
      // Requires the source to implement IBindablePropertyProvider<DestinationProperty>, otherwise
      // the cast throws InvalidCastException.
      this.SetProperty(DestinationProperty.DevartProject, ((IBindablePropertyProvider<DestinationProperty>) source).GetProperty(DestinationProperty.DevartProject));
    }

    private void InitializeComponent()
    {
      this.lbProject = new LabelControl();
      this.lbInfo = new LabelControl();
      this.cbProject = new ComboBoxWithActiveItem();
      this.tlpLayout = new TableLayoutPanel();
      ((ISupportInitialize) this.cbProject.Properties).BeginInit();
      this.tlpLayout.SuspendLayout();
      this.SuspendLayout();
      this.lbProject.Location = new System.Drawing.Point(0, 0);
      this.lbProject.Margin = new Padding(0, 0, 0, 4);
      this.lbProject.Name = "lbProject";
      this.lbProject.Size = new System.Drawing.Size(68, 13);
      this.lbProject.TabIndex = 1;
      this.lbProject.Text = "&Project Name:";
      this.lbInfo.AllowHtmlString = true;
      this.lbInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lbInfo.Location = new System.Drawing.Point(0, 37);
      this.lbInfo.Margin = new Padding(0);
      this.lbInfo.Name = "lbInfo";
      this.lbInfo.Size = new System.Drawing.Size(367, 26);
      this.lbInfo.TabIndex = 0;
      this.lbInfo.Text = "No projects are available for comparison.<br>Please click <b>File->Open Project" + "</b> in the main menu to open a project.";
      this.lbInfo.Visible = false;
      this.cbProject.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right));
      this.cbProject.CanBeEmpty = false;
      this.cbProject.ForceRefresh = true;
      this.cbProject.Initialized = false;
      this.cbProject.Location = new System.Drawing.Point(0, 17);
      this.cbProject.Margin = new Padding(0);
      this.cbProject.Name = "cbProject";
      this.cbProject.ObjectsGetter = null;
      this.cbProject.Properties.ActiveItem = null;
      this.cbProject.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cbProject.Properties.Initialized = false;
      this.cbProject.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.cbProject.Size = new System.Drawing.Size(367, 20);
      this.cbProject.TabIndex = 2;
      this.cbProject.SelectedIndexChanged += this.OnSelectedIndexChanged;
      this.tlpLayout.ColumnCount = 1;
      this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tlpLayout.Controls.Add(this.lbInfo, 0, 2);
      this.tlpLayout.Controls.Add(this.cbProject, 0, 1);
      this.tlpLayout.Controls.Add(this.lbProject, 0, 0);
      this.tlpLayout.Dock = DockStyle.Fill;
      this.tlpLayout.Location = new System.Drawing.Point(0, 0);
      this.tlpLayout.Name = "tlpLayout";
      this.tlpLayout.RowCount = 3;
      this.tlpLayout.RowStyles.Add(new RowStyle());
      this.tlpLayout.RowStyles.Add(new RowStyle());
      this.tlpLayout.RowStyles.Add(new RowStyle());
      this.tlpLayout.Size = new System.Drawing.Size(367, 186);
      this.tlpLayout.TabIndex = 3;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.tlpLayout);
      this.Name = "ProjectDestinationControl";
      this.Size = new System.Drawing.Size(367, 186);
      ((ISupportInitialize) this.cbProject.Properties).EndInit();
      this.tlpLayout.ResumeLayout(false);
      this.tlpLayout.PerformLayout();
      this.ResumeLayout(false);
    }

    private void InitLanguage()
    {
      this.lbProject.Text = CompareRes.ProjectDestinationControl_lbProject_Text;
      this.lbInfo.Text = CompareRes.ProjectDestinationControl_lbInfo_Text;
    }

    private void OnSelectedIndexChanged(object sender, EventArgs e)
    {
      this.OnBindablePropertyChanged(new PropertyChangedEventArgs<DestinationProperty>(DestinationProperty.DevartProject));
    }

    /// <inheritdoc />
    public bool Equals(IDestination target)
    {
      // Because both operands are typed as object, == compares references, so two distinct project
      // objects are never equal.
      return this.Project == ((IBindablePropertyProvider<DestinationProperty>) target).GetProperty(DestinationProperty.DevartProject);
    }
  }
}
