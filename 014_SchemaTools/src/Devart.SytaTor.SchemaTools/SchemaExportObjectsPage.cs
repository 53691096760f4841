using System.Collections;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportObjectsPage : WizardPage
  {
    protected readonly ObjectSelectControl objectSelectControl = new ObjectSelectControl { Name = "objectSelectControl", Dock = DockStyle.Fill, ShowHeader = false };
    private readonly Label description = new Label { Name = "lbDescription", Dock = DockStyle.Top };

    public SchemaExportObjectsPage(IWizard wizard)
      : base(wizard)
    {
      Controls.Add(objectSelectControl);
      Controls.Add(description);
      objectSelectControl.SelectedObjectsChanged += (s, e) => ((SchemaExportWizard)Wizard).SelectedObjects = objectSelectControl.SelectedObjects;
    }

    protected override void LoadStateInternal(bool state)
    {
      SchemaExportWizard exportWizard = (SchemaExportWizard)Wizard;
      description.Text = exportWizard.SelectObjectsText ?? Description;
      objectSelectControl.ClearObjects();
      objectSelectControl.InitializeTree(new SchemaTablesHierarchy(exportWizard.ConnectionSupport, exportWizard.DatabaseName, exportWizard.Container));
    }

    private class SchemaTablesHierarchy : DataConnectionHierarchy
    {
      private readonly string databaseName;
      private readonly IIocContainer container;

      public SchemaTablesHierarchy(IDataConnectionSupport connectionSupport, string databaseName, IIocContainer container)
        : base(connectionSupport, false)
      {
        this.databaseName = databaseName;
        this.container = container;
      }

      protected override IList DoCreateChildren(object parent, bool refresh, IAsyncOperation operation)
      {
        return parent == null ? new ArrayList((ICollection)container.Resolve<IDbObjectCache>().GetManager(connectionSupport).GetTables(databaseName)) : new ArrayList();
      }

      protected override INode CreateNode(INode parentNode, object instance)
      {
        INode node = base.CreateNode(parentNode, instance);
        ((Devart.Shell.Common.Node)node).IsAlwaysLeaf = true;
        return node;
      }
    }
  }
}
