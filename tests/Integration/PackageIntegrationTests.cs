using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Castle.DynamicProxy;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Integration;
using Devart.SytaTor.Integration.Interfaces;
using Devart.SytaTor.Integration.Services;
using Devart.SytaTor.SqlComplete.Integration.Text.Tagging;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Xunit;
using OleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace Tests.Integration
{
  // The host's part for PackageIntegration: SqlVsPackage creates it with the host's DTE once it has it. The DTE stands
  // for the host: as the host's service provider it answers SSMS's Object Explorer, shell, editor components and open
  // documents.
  public class PackageIntegrationTests
  {
    private class Connection
    {
      public string ServerName => "local";
      public string ConnectionString => "Data Source=local;Initial Catalog=shop;User ID=sa;Password=secret";
      public string UserName => "sa";
      public string Password => "secret";
      public ConnectionType ServerType => ConnectionType.MSSQLServer;
      public object ServerConnection => new ServerConnectionInfo();
    }

    private class ServerConnectionInfo
    {
      public string ServerInstance => "local";
    }

    private class Node : INodeInformation
    {
      public string Context { get; set; }
      public string UrnPath { get; set; }
      public string Name { get; set; }
      public INodeInformation Parent => null;
      public Connection Connection { get; } = new Connection();
    }

    private class ObjectExplorer : IObjectExplorerService
    {
      public void GetSelectedNodes(out int nodeCount, out INodeInformation[] nodes)
      {
        nodes = new INodeInformation[] { new Node { Context = "Server[@Name='local']", UrnPath = "Server", Name = "local" } };
        nodeCount = nodes.Length;
      }

      public INodeInformation FindNode(string urn)
      {
        return new Node { Context = urn, UrnPath = "Server", Name = "local" };
      }
    }

    private class TagAggregatorFactory : IBufferTagAggregatorFactoryService
    {
      internal List<Lazy<ITaggerProvider, EditorExtensionMetadataTests.ITaggerMetadata>> BufferTaggerProviders { get; } = new List<Lazy<ITaggerProvider, EditorExtensionMetadataTests.ITaggerMetadata>>();

      public ITagAggregator<T> CreateTagAggregator<T>(ITextBuffer textBuffer) where T : ITag => throw new NotSupportedException();

      public ITagAggregator<T> CreateTagAggregator<T>(ITextBuffer textBuffer, TagAggregatorOptions options) where T : ITag => throw new NotSupportedException();
    }

    // The host's services, as SSMS answers them to QueryService: its Object Explorer, its shell (no other package installed) and its editor's components.
    private class HostServices : IInterceptor
    {
      public readonly ObjectExplorer Explorer = new ObjectExplorer();
      public readonly TagAggregatorFactory TagAggregators = new TagAggregatorFactory();
      public readonly List<string> LinkedFiles = new List<string>();
      public readonly QueryWindow QueryWindow = new QueryWindow();
      public DTE2 Dte;
      private readonly Dictionary<Guid, object> services = new Dictionary<Guid, object>();
      private readonly ProxyGenerator proxies;

      public HostServices(ProxyGenerator proxies)
      {
        this.proxies = proxies;
        services[typeof(IVsUIShellOpenDocument).GUID] = proxies.CreateInterfaceProxyWithoutTarget(typeof(IVsUIShellOpenDocument), this);
        services[typeof(IVsRunningDocumentTable).GUID] = proxies.CreateInterfaceProxyWithoutTarget(typeof(IVsRunningDocumentTable), new[] { typeof(IVsRunningDocumentTable4) }, this);
        services[typeof(IObjectExplorerService).GUID] = Explorer;
        services[typeof(IVsShell).GUID] = proxies.CreateInterfaceProxyWithoutTarget(typeof(IVsShell), this);
        services[typeof(SComponentModel).GUID] = proxies.CreateInterfaceProxyWithoutTarget(typeof(IComponentModel), this);
      }

      public void Intercept(IInvocation invocation)
      {
        switch (invocation.Method.Name)
        {
          case nameof(OleServiceProvider.QueryService):
            object service;
            bool found = services.TryGetValue((Guid)invocation.Arguments[0], out service);
            invocation.Arguments[2] = found ? Marshal.GetIUnknownForObject(service) : IntPtr.Zero;
            invocation.ReturnValue = found ? VSConstants.S_OK : VSConstants.E_NOINTERFACE;
            break;
          case nameof(IVsShell.IsPackageInstalled):
            invocation.Arguments[1] = 0;
            invocation.ReturnValue = VSConstants.S_OK;
            break;
          case nameof(IComponentModel.GetService):
            invocation.ReturnValue = invocation.Method.GetGenericArguments()[0] == typeof(IBufferTagAggregatorFactoryService) ? TagAggregators : null;
            break;
          case nameof(IVsExternalFilesManager.GetExternalFilesProject):
            invocation.Arguments[0] = proxies.CreateInterfaceProxyWithoutTarget(typeof(IVsProject), this);
            invocation.ReturnValue = VSConstants.S_OK;
            break;
          case nameof(IVsProject.GenerateUniqueItemName):
            invocation.Arguments[3] = (string)invocation.Arguments[2] + invocation.Arguments[1];
            invocation.ReturnValue = VSConstants.S_OK;
            break;
          case nameof(IVsProject.AddItem):
            LinkedFiles.AddRange((string[])invocation.Arguments[4]);
            invocation.ReturnValue = VSConstants.S_OK;
            break;
          case nameof(IVsRunningDocumentTable4.IsMonikerValid):
            invocation.ReturnValue = true;
            break;
          case nameof(IVsRunningDocumentTable4.GetDocumentCookie):
            invocation.ReturnValue = 1u;
            break;
          case nameof(IVsUIShellOpenDocument.IsDocumentOpen):
            invocation.Arguments[7] = proxies.CreateInterfaceProxyWithoutTarget(typeof(IVsWindowFrame), this);
            invocation.Arguments[8] = 1;
            invocation.ReturnValue = VSConstants.S_OK;
            break;
          case nameof(IVsWindowFrame.GetProperty):
            invocation.Arguments[1] = QueryWindow;
            invocation.ReturnValue = VSConstants.S_OK;
            break;
        }
      }
    }

    // SSMS's query window: it takes the connection of the document opened in it.
    private class QueryWindow
    {
      public string ConnectionString;
      public string Database;

      public void SetConnection(string connectionString, string database)
      {
        ConnectionString = connectionString;
        Database = database;
      }
    }

    private class ScriptFactory : IScriptFactory
    {
      public OpenFileModeEnum OpenFileMode { get; set; }

      public void CreateNewBlankScript(ScriptType scriptType) => throw new NotSupportedException();
    }

    private static HostServices StartIntegration()
    {
      var proxies = new ProxyGenerator();
      var host = new HostServices(proxies);
      host.Dte = (DTE2)proxies.CreateInterfaceProxyWithoutTarget(typeof(DTE2), new[] { typeof(OleServiceProvider) }, host);
      new PackageIntegration(host.Dte, typeof(SqlVsPackage).GUID).Initialize();
      return host;
    }

    [Fact]
    public void AFileOpensAsALinkedItemOfTheExternalFilesProjectAndItsQueryWindowTakesTheConnection()
    {
      TestHost.Run(() =>
      {
        HostServices host = StartIntegration();
        ServiceCache.ScriptFactory = new ScriptFactory { OpenFileMode = OpenFileModeEnum.Open };
        ServiceCache.VsExternalFilesManager = (IVsExternalFilesManager)new ProxyGenerator().CreateInterfaceProxyWithoutTarget(typeof(IVsExternalFilesManager), host);
        var documents = ServiceManager.GetService<IOpenDocumentProvider>();
        documents.OpenDocumentFromFileAsync("/scripts/orders.sql", "Data Source=local", Guid.Empty, "shop").Wait();
        Assert.Equal(new[] { "/scripts/orders.sql" }, host.LinkedFiles);
        Assert.Equal(OpenFileModeEnum.Open, ServiceCache.ScriptFactory.OpenFileMode);
        Assert.Equal("Data Source=local", host.QueryWindow.ConnectionString);
        Assert.Equal("shop", host.QueryWindow.Database);
      });
    }

    private class ErrorItem : IError
    {
      public ErrorCategory Category { get; set; }
      public string Description { get; set; }
      public string Moniker { get; set; }
      public string Location { get; set; }
      public System.Drawing.Rectangle Span { get; set; }
    }

    [Fact]
    public void ThePackagesIntegrationRegistersItsServicesIntoTheShellAndItsContainer()
    {
      TestHost.Run(() =>
      {
        HostServices host = StartIntegration();
        var integration = ServiceManager.GetService<IPackageIntegration>();

        Assert.IsType<PackageIntegration>(integration);
        Assert.Same(host.Dte, integration.GetService<DTE2>());
        Assert.Same(host.Explorer, integration.GetService<IObjectExplorerService>());
        Assert.IsType<UrnStringBuilder>(ServiceManager.GetService<IUrnStringBuilder>());
        Assert.IsType<ObjectExplorerNodeExtension>(ServiceManager.GetService<INodeExtensionProvider>().CreateNodeExtension());
        Assert.IsType<PackageCommandBarService>(ServiceManager.CommandBars);
        // The program has "OutlineRegions": the region tagger joins the host editor's buffer taggers. "AddinNativeEditor" and
        // "Debugger" are features it doesn't register: the shell keeps its editors, no breakpoints.
        Assert.IsType<RegionTaggerProvider>(host.TagAggregators.BufferTaggerProviders.Single().Value);
        Assert.Equal(new[] { typeof(RegionTag) }, host.TagAggregators.BufferTaggerProviders.Single().Metadata.TagTypes);
        Assert.IsNotType<Dev10AddInTextEditorService>(ServiceManager.TextEditors);
        Assert.False(ServiceManager.Container.IsRegistered<IEditorBreakpoints>());

        var explorer = ServiceManager.Container.Resolve<IExplorerService>();
        IDbExplorerNode node = ((ISmsExplorerService)explorer).FindNode("Server[@Name='local']");
        Assert.Equal("Data Source=local;Initial Catalog=shop;User ID=sa;Password=secret", node.Connection.ConnectionString);
        Assert.Equal("local", node.Connection.InstanceName);
        Assert.Equal("secret", node.Connection.Password);
        Assert.Equal("local", ((ISmsExplorerService)explorer).GetSelectedNode().Connection.ServerName);
      });
    }

    private class ExplorerTreeNode : TreeNode
    {
      public ExplorerTreeNode(string urnPath, string name)
      {
        ContainedItem = new Item { Context = new Context { UrnPath = urnPath, Name = name } };
      }

      public INavigableItem ContainedItem { get; }

      private class Item : INavigableItem
      {
        public INavigationContext Context { get; set; }
        public object Tag { get; set; }
      }

      private class Context : Node, INavigationContext
      {
      }
    }

    [Fact]
    public void UrnPathsFromTheUrnStringBuilderMatchObjectExplorerNodesAndNodesGetTheirTypeByUrn()
    {
      IUrnStringBuilder builder = new UrnStringBuilder();
      var databases = new Node { UrnPath = "Server/DatabasesFolder", Name = "Databases" };
      var shop = new Node { UrnPath = "Server/Database", Name = "shop" };
      Assert.True(((UrnPathHolder)builder.BuildDatabaseFolderUrn()).Equals(databases));
      Assert.False(((UrnPathHolder)builder.BuildDatabaseFolderUrn()).Equals(shop));
      Assert.True(((UrnPathHolder)builder.BuildDatabaseUrn("shop")).Equals(shop));
      Assert.False(((UrnPathHolder)builder.BuildDatabaseUrn("stock")).Equals(shop));
      Assert.Equal("Server", builder.BuildServerUrn("Data Source=local").UrnPath);

      var explorer = (SmsExplorerService)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(SmsExplorerService));
      Assert.Equal(NodeType.Table, explorer.GetNodeType(new ExplorerTreeNode("Server/Database/Table", "orders")));
      Assert.Equal(NodeType.DatabasesFolder, explorer.GetNodeType(new ExplorerTreeNode("Server/DatabasesFolder", "Databases")));
      Assert.Equal(NodeType.StoredProcedure, explorer.GetNodeType(new ExplorerTreeNode("Server/Database/StoredProcedure", "p")));
      Assert.Equal(NodeType.Unknown, explorer.GetNodeType(new ExplorerTreeNode("Server/Database/Synonym", "s")));
      Assert.Equal(NodeType.Unknown, explorer.GetNodeType(new TreeNode("plain")));
    }

    [Fact]
    public void TheErrorListServiceTurnsErrorsIntoTasksOfTheirCategoryForTheirDocument()
    {
      // ErrorListProvider needs ole32 (not under Mono), so the tasks are made as Add makes them, without the provider.
      var service = new AddInErrorListService();
      Func<IError, Microsoft.VisualStudio.Shell.ErrorTask> createTask = error => (Microsoft.VisualStudio.Shell.ErrorTask)typeof(AddInErrorListService)
        .GetMethod("CreateErrorTask", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(service, new object[] { error });
      var task = createTask(new ErrorItem { Category = ErrorCategory.Parsing, Description = "Incorrect syntax near 'FROM'.", Moniker = @"C:\scripts\query.sql" });
      Assert.Equal(Microsoft.VisualStudio.Shell.TaskErrorCategory.Error, task.ErrorCategory);
      Assert.Equal("Incorrect syntax near 'FROM'.", task.Text);
      Assert.Equal("C:-scripts-query.sql", task.Document);
      Assert.Equal(Microsoft.VisualStudio.Shell.TaskErrorCategory.Warning, createTask(new ErrorItem { Category = ErrorCategory.Compiling }).ErrorCategory);
      Assert.Equal(Microsoft.VisualStudio.Shell.TaskErrorCategory.Message, createTask(new ErrorItem { Category = ErrorCategory.Validating }).ErrorCategory);
    }
  }
}
