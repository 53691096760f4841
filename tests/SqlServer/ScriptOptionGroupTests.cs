using System.Collections.Generic;
using App.SqlServer.Export;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SchemaTools.SqlServer;
using Xunit;

namespace Tests.SqlServer
{
  public class ScriptOptionGroupTests
  {
    public class SqlComparisonService : IComparisonService
    {
      public IIocContainer Container => ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId);
    }

    private class ServerInformation : IServerInformation
    {
      public bool IsSqlAzure { get; set; }

      public int ServerVersionNumber => 12000000;

      public bool IsPropertySupported(string propertyName) => propertyName == "IsSqlAzure";

      public object GetProperty(string propertyName) => IsSqlAzure;

      public void SetProperty(string propertyName, object value)
      {
      }

      public void Refresh(Devart.Data.IDbConnectionExtension connection)
      {
      }
    }

    [Fact]
    public void ControllerMapsScriptOptionsToComparisonOptionsAndDisablesAzureOnlyOnes()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      IIocContainerBuilder sql = root.CreateContainer(Devart.SytaTor.Constants.SqlProviderId);
      sql.Register(typeof(Devart.SytaTor.SchemaComparisonOptions), typeof(ISchemaComparisonOptions));
      sql.RegisterSingletone(typeof(SqlComparisonService), typeof(IComparisonService));
      ServiceManager.RegisterService<IIocContainer>(root);
      try
      {
        SqlGenerateScriptsAsOptionsGroup group = new SqlGenerateScriptsAsOptionsGroup { DropKeys = true };
        group.ScriptCollations = true;
        group.ScriptForeignKeys = false;
        group.GenerateComments = false;
        ISchemaComparisonOptions options = group.CreateComparisonOptions();
        Assert.Equal(false, options.GetValue("IgnoreCollations"));
        Assert.Equal(true, options.GetValue("IgnoreForeignKeys"));
        Assert.Equal(true, options.GetValue("ExcludeComments"));
        Assert.Equal(false, options.GetValue("IncludePrintComments"));
        Assert.Equal(false, options.GetValue("IncludeSetNoExec"));
        Assert.Equal(true, options.GetValue("DropKeys"));
        Assert.Equal(false, options.GetValue("DisableForeignKeys"));
        Assert.Equal(false, new SqlGenerateScriptsWizardOptionsGroup { DropKeys = true }.CreateComparisonOptions().GetValue("DropKeys"));

        SqlSchemaExportGenerateScriptsAsOptionGroupController controller = new SqlSchemaExportGenerateScriptsAsOptionGroupController();
        ServerInformation server = new ServerInformation { IsSqlAzure = true };
        group.ServerInformation = server;
        group.ScriptLogins = true;
        Assert.False(controller.IsEnabled(null, group, "ScriptLogins"));
        Assert.False(controller.IsEnabled(null, group, "ScriptUseDatabase"));
        Assert.Equal(false, controller.GetValue(null, group, "ScriptLogins"));
        Assert.True(controller.IsEnabled(null, group, "ScriptIndexes"));
        server.IsSqlAzure = false;
        Assert.True(controller.IsEnabled(null, group, "ScriptLogins"));
        Assert.Equal(true, controller.GetValue(null, group, "ScriptLogins"));
        Assert.False(controller.IsVisible(null, group, "DropKeys"));

        List<string> refresh = new List<string>();
        controller.SetValue(null, group, "ScriptForeignKeys", true, refresh);
        Assert.True(group.ScriptPrimaryKeys);
        Assert.Equal(new[] { "ScriptPrimaryKeys" }, refresh);
        Assert.False(controller.IsEnabled(null, group, "DisableForeignKeys"));
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
      }
    }
  }
}
