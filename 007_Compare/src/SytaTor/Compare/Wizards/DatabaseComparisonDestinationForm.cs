/*
 * Dialog where the user picks the source or target of a schema comparison, then turns that choice
 * into a metadata provider. The constructor works out the allowed storage types and builds the
 * chooser control before the designer layout runs, because that layout places the existing
 * control. Initialize preloads the chooser from an existing provider by copying the provider's
 * settings into the current destination. GetProvider does the reverse: it builds a provider from
 * whatever destination is selected. Subclasses change the allowed types, the provider mapping and
 * the chooser through the virtual members.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare.Wizards
{
  public class DatabaseComparisonDestinationForm : SizeableDialog
  {
    private SimpleButton btCancel;
    private SimpleButton btOk;
    private BorderControl bottomBorder;
    private TableLayoutPanel tlpLayout;
    private TableLayoutPanel tlpButtons;
    private DestinationChooseControl sourceTargetControl;

    private IMetadataProvider metadataProvider;
    private ComparisonType comparisonType;
    private bool isForCommandLine;
    private bool isSource;

    private readonly IIocContainer container;

    public DatabaseComparisonDestinationForm(IIocContainer container, ComparisonType comparisonType, bool isForCommandLine)
    {
      this.container = container;
      this.comparisonType = comparisonType;
      this.isForCommandLine = isForCommandLine;
      // Database only by default; projects are added below only when a project service is
      // registered and the comparison is database to database.
      var supportedTypes = this.SupportedTypes;
      if (ServiceManager.IsServiceRegistered<IProjectService>() && IsProjectsSupported)
        supportedTypes |= StorageTypes.Project;
      // Has to run before InitializeComponent, which sets properties on sourceTargetControl and
      // adds it to tlpLayout; with the order reversed, that field would still be null.
      this.InitializeDestinationChooseControl(supportedTypes);
      this.InitializeComponent();
      this.InitializeTexts();
      // With more than one selectable type, the chooser is made taller than the 184 pixels set in
      // InitializeComponent; for example, Database plus Project counts as two.
      if (StorageTypeItem.Count(supportedTypes) > 1)
        this.sourceTargetControl.Size = new Size(477, 265);
    }

    protected virtual bool IsForCommandLine
    {
      get { return isForCommandLine; }
      set { isForCommandLine = value; }
    }

    protected virtual StorageTypes SupportedTypes
    {
      get { return StorageTypes.Database; }
    }

    protected virtual ComparisonType ComparisonType
    {
      get { return comparisonType; }
      set { comparisonType = value; }
    }

    protected virtual bool IsProjectsSupported
    {
      get { return comparisonType == ComparisonType.DatabaseToDatabase; }
    }

    protected virtual bool AllowChangeDatabase
    {
      get { return true; }
    }

    protected virtual Guid ProviderId
    {
      // Uses the first registered database provider.
      get { return ServiceManager.GetService<IDatabaseProviderService>()[0].Guid; }
    }

    protected IIocContainer Container
    {
      get { return container; }
    }

    /// <summary>
    /// Returns null when nothing is selected; otherwise it builds a new provider on each call.
    /// </summary>
    public IMetadataProvider GetProvider()
    {
      var destination = this.GetDestination();
      if (destination != null)
        return this.CreateMetadataProvider(destination);
      return null;
    }

    public IDestination GetDestination()
    {
      // Null-conditional, so this yields null if the chooser has not been created.
      return sourceTargetControl?.CurrentDestination;
    }

    protected virtual IMetadataProvider CreateMetadataProvider(IDestination destination)
    {
      // Any type other than Database falls through to the project branch, so that cast assumes a
      // project destination.
      if (destination.Type == StorageTypes.Database)
      {
        var support = (IDataConnectionSupport)destination.GetProperty(DestinationProperty.ConnectionSupport);
        return new DatabaseMetadataProvider((string)destination.GetProperty(DestinationProperty.Schema), support);
      }
      return new ProjectMetadataProvider((IDbProject)destination.GetProperty(DestinationProperty.Project));
    }

    protected virtual DestinationChooseControl CreateDestinationChooseControl()
    {
      return new DestinationChooseControl(this.Container);
    }

    /// <summary>
    /// Mirror of CreateMetadataProvider: it writes the provider's state into destination
    /// properties, casting the provider to the concrete type that matches the storage type.
    /// </summary>
    protected virtual void UpdateMetadataProvider(StorageTypes type, IDestination destination, IMetadataProvider provider)
    {
      if (type == StorageTypes.Database)
      {
        var provider1 = (DatabaseMetadataProvider)provider;
        destination.SetProperty(DestinationProperty.ConnectionSupport, provider1.ConnectionSupport);
        destination.SetProperty(DestinationProperty.Schema, provider1.SchemaName);
      }
      else if (type == StorageTypes.Script)
        destination.SetProperty(DestinationProperty.FolderPath, ((ScriptFolderMetadataProvider)provider).FolderPath);
      else if (type == StorageTypes.Repository)
      {
        var metadataProvider = (ISourceControlMetadataProvider)provider;
        destination.SetProperty(DestinationProperty.Repository, metadataProvider.RepositoryInfo);
        destination.SetProperty(DestinationProperty.Revision, metadataProvider.RevisionId);
      }
      else if (type == StorageTypes.Project)
        destination.SetProperty(DestinationProperty.Project, ((ProjectMetadataProvider)provider).Project);
      else
      {
        // Types not handled above leave the destination untouched.
        if (type != StorageTypes.Snapshot) return;
        var metadataProvider = (IVersionedSnapshotMetadataProvider)provider;
        destination.SetProperty(DestinationProperty.Repository, metadataProvider.RepositoryInfo);
        destination.SetProperty(DestinationProperty.Revision, metadataProvider.RevisionId);
        destination.SetProperty(DestinationProperty.FileInVersionControl, metadataProvider.FileInVersionControlPath);
      }
    }

    protected void InitializeDestinationChooseControl(StorageTypes supportedTypes)
    {
      // Layout is suspended while the chooser's margin, anchor and tab order are set.
      this.SuspendLayout();
      this.sourceTargetControl = this.CreateDestinationChooseControl();
      this.sourceTargetControl.AllowChangeDatabase = this.AllowChangeDatabase;
      this.sourceTargetControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.sourceTargetControl.Margin = new Padding(8, 8, 8, 8);
      this.sourceTargetControl.TabIndex = 0;
      this.sourceTargetControl.Name = "destinationChooseControl";
      this.ResumeLayout(false);
      // The allowed types are assigned first, and Database is then selected as the starting
      // storage type.
      this.sourceTargetControl.SupportedTypes = supportedTypes;
      this.sourceTargetControl.StorageType = StorageTypes.Database;
    }

    /// <summary>
    /// Called after construction; the caption switches between the source and target labels even
    /// when no provider is given.
    /// </summary>
    public void Initialize(IMetadataProvider metadataProvider, bool isSource)
    {
      this.metadataProvider = metadataProvider;
      this.isSource = isSource;
      this.sourceTargetControl.Caption = isSource ? GlossaryRes.Source : GlossaryRes.Target;
      var provider = metadataProvider as IDatabaseMetadataProvider;
      // Returns with no provider, or with a database provider that has no connection, leaving the
      // chooser at Database with no settings copied.
      if (metadataProvider == null || provider != null && provider.ConnectionSupport == null)
        return;
      // The storage type is switched first so that CurrentDestination, read on the next line,
      // belongs to that type before its properties are filled.
      this.sourceTargetControl.StorageType = metadataProvider.Type;
      this.UpdateMetadataProvider(this.sourceTargetControl.StorageType, this.sourceTargetControl.CurrentDestination, metadataProvider);
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated by the Windows Forms Designer")]
    protected virtual void InitializeComponent()
    {
      this.btCancel = new SimpleButton();
      this.btOk = new SimpleButton();
      this.bottomBorder = new BorderControl();
      this.tlpLayout = new TableLayoutPanel();
      this.tlpButtons = new TableLayoutPanel();
      this.tlpLayout.SuspendLayout();
      this.tlpButtons.SuspendLayout();
      this.SuspendLayout();
      //
      // sourceTargetControl
      //
      this.sourceTargetControl.TabIndex = 0;
      this.sourceTargetControl.Name = "sourceTargetControl";
      this.sourceTargetControl.Location = new Point(6, 5);
      this.sourceTargetControl.Size = new Size(477, 184);
      this.sourceTargetControl.Dock = DockStyle.Fill;
      this.Controls.Add(sourceTargetControl);

      this.Size = new System.Drawing.Size(400, 400);
      this.Name = "DatabaseComparisonOptionsPage";
      this.ResumeLayout(false);

      //
      // btCancel
      //
      this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btCancel.DialogResult = DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(569, 8);
      this.btCancel.Margin = new Padding(0);
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(75, 25);
      this.btCancel.Text = "C&ancel";
      this.btCancel.TabIndex = 4;
      //
      // btOk
      //
      this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btOk.DialogResult = DialogResult.OK;
      this.btOk.Location = new System.Drawing.Point(486, 8);
      this.btOk.Margin = new Padding(0, 0, 8, 0);
      this.btOk.Name = "btOk";
      this.btOk.Text = "OK";
      this.btOk.Size = new System.Drawing.Size(75, 25);
      this.btOk.TabIndex = 3;
      //
      // bottomBorder
      //
      this.bottomBorder.Dock = DockStyle.Bottom;
      this.bottomBorder.Location = new System.Drawing.Point(0, 481);
      this.bottomBorder.Name = "bottomBorder";
      this.bottomBorder.Size = new System.Drawing.Size(652, 1);
      this.bottomBorder.TabIndex = 6;
      //
      // tlpLayout
      //
      this.tlpLayout.ColumnCount = 1;
      this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlpLayout.Controls.Add(this.sourceTargetControl, 0, 0);
      this.tlpLayout.Dock = DockStyle.Fill;
      this.tlpLayout.Location = new System.Drawing.Point(0, 96);
      this.tlpLayout.Name = "tlpLayout";
      this.tlpLayout.RowCount = 2;
      this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlpLayout.RowStyles.Add(new RowStyle());
      this.tlpLayout.Size = new System.Drawing.Size(652, 385);
      this.tlpLayout.TabIndex = 5;

      //
      // tlpButtons
      //
      this.tlpButtons.AutoSize = true;
      this.tlpButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.tlpButtons.ColumnCount = 3;
      this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
      this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
      this.tlpButtons.Controls.Add(this.btCancel, 2, 0);
      this.tlpButtons.Controls.Add(this.btOk, 1, 0);
      this.tlpButtons.Dock = DockStyle.Bottom;
      this.tlpButtons.Location = new System.Drawing.Point(0, 482);
      this.tlpButtons.Margin = new Padding(0);
      this.tlpButtons.Name = "tlpButtons";
      this.tlpButtons.Padding = new Padding(8, 8, 8, 0);
      this.tlpButtons.RowCount = 1;
      this.tlpButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tlpButtons.Size = new System.Drawing.Size(652, 33);
      this.tlpButtons.TabIndex = 3;
      this.AcceptButton = this.btOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(381, 488);
      this.Controls.Add(this.tlpLayout);
      this.Controls.Add(this.bottomBorder);
      this.Controls.Add(this.tlpButtons);
      this.Text = "Comparison Destination Wizard";
      this.Margin = new Padding(4);
      this.MinimumSize = new System.Drawing.Size(381, 488);
      this.Name = "DatabaseComparisonCustomColumnMappingForm";
      this.Padding = new Padding(0, 8, 0, 8);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.tlpLayout.ResumeLayout(false);
      this.tlpButtons.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Runs after InitializeComponent, so these resource strings replace the hard-coded button and
    /// title texts.
    /// </summary>
    private void InitializeTexts()
    {
      this.btCancel.Text = CompareRes.DatabaseComparisonDestinationForm_btCancel_Text;
      this.btOk.Text = CompareRes.DatabaseComparisonDestinationForm_btOk_Text;
      this.Text = CompareRes.DatabaseComparisonDestinationForm_this_Text;
    }
  }
}
