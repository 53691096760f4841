using System;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Tests.DataGeneration;
using Xunit;

namespace Tests.Compare
{
  public class CompareCommandLineEditorTests
  {
    private const string Connection = "Host=localhost;User Id=u";

    [Fact]
    public void TheComparisonCommandLineEditorWritesTheSwitchesItsSettingsHold()
    {
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
        TestConnectionSupport connection = new TestConnectionSupport(Connection);
        CompareCommandLineParameters parameters = new CompareCommandLineParameters
        {
          ComparisonType = ComparisonType.Schema,
          SourceProvider = new DatabaseMetadataProvider(connection, "src"),
          TargetProvider = new DatabaseMetadataProvider(connection, "tgt"),
          ReportFile = "diff.html",
          SyncFile = "sync.sql",
          NeedAssemblyName = false
        };
        using (CmdSettingsEditorForm form = new CmdSettingsEditorForm(container, 1830, UISR.SchemaComparison))
        {
          form.Initialize(container.Resolve<ComparisonCmdEditorBuilder>(container, parameters));
          Assert.Equal("/schemacompare /source connection:\"" + Connection + "\" database:\"src\" /target connection:\"" + Connection + "\" database:\"tgt\"" +
            " /report:\"diff.html\" /reportformat:\"html\" /includeobjects:\"all\" /sync /syncfile:\"sync.sql\"", form.CommandLineText);
        }

        parameters.ComparisonType = ComparisonType.Data;
        parameters.CompFile = "orders.dcomp";
        parameters.SyncFile = null;
        using (CmdSettingsEditorForm form = new CmdSettingsEditorForm(container, 1831, UISR.DataComparison))
        {
          form.Initialize(container.Resolve<ComparisonCmdEditorBuilder>(container, parameters));
          Assert.Equal("/datacompare /compfile:\"orders.dcomp\" /report:\"diff.html\" /reportformat:\"html\" /includeobjects:\"all\" /sync", form.CommandLineText);
        }
      });
    }
  }
}
