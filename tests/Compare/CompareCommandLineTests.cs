using System;
using System.IO;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Compare.ConsoleMode;
using Tests.DataGeneration;
using Xunit;

namespace Tests.Compare
{
  public class CompareCommandLineTests
  {
    private const string Connection = "Host=localhost;User Id=u";

    private static IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container; }
    }

    [Fact]
    public void AComparisonsCommandLineNamesItsKindProvidersAndFilesAndMovesThemToAnArgumentsFile()
    {
      TestHost.Run(() =>
      {
        TestConnectionSupport connection = new TestConnectionSupport(Connection);
        string argFile = Path.Combine(Path.GetTempPath(), "sytator_cmdline_args.txt");
        CompareCommandLineParameters parameters = new CompareCommandLineParameters
        {
          ComparisonType = ComparisonType.Schema,
          SourceProvider = new DatabaseMetadataProvider(connection, "src"),
          TargetProvider = new DatabaseMetadataProvider(connection, "tgt"),
          ReportFile = "diff.html",
          SyncFile = "sync.sql",
          ArgFile = argFile,
          NeedAssemblyName = false
        };
        ComparisonCmdEditorModel model = new ComparisonCmdEditorModel(Container, parameters);
        foreach (string key in new[] { "compfile", "source", "target", "compoptions", "report", "reportformat", "includeobjects", "filter", "log", "sync", "syncoptions", "syncfile", "execute", "errorcode", "argfile", "pause" })
          model.AttributesToEnabledStatus[key] = key != "compfile" && key != "compoptions" && key != "filter" && key != "log" && key != "syncoptions" && key != "errorcode" && key != "argfile" && key != "pause";

        string source = "/source connection:\"" + Connection + "\" database:\"src\" /target connection:\"" + Connection + "\" database:\"tgt\"";
        Assert.Equal("/schemacompare " + source + " /report:\"diff.html\" /reportformat:\"html\" /includeobjects:\"all\" /sync /syncfile:\"sync.sql\"" + Environment.NewLine +
          "/execute /connection:\"" + Connection + "\" /database:\"tgt\" /inputfile:\"sync.sql\"", model.GetCmdText());

        parameters.ComparisonType = ComparisonType.Data;
        model.AttributesToEnabledStatus["argfile"] = true;
        model.AttributesToEnabledStatus["execute"] = false;
        model.Save(Path.Combine(Path.GetTempPath(), "sytator_cmdline_compare.bat"));
        Assert.Equal("/argfile:\"" + argFile + "\"", File.ReadAllText(Path.Combine(Path.GetTempPath(), "sytator_cmdline_compare.bat")));
        Assert.StartsWith("/datacompare " + source + " /report:\"diff.html\"", File.ReadAllText(argFile));
        ScriptsFolderCommandLineParameters folder = new ScriptsFolderCommandLineParameters { Connection = connection, DatabaseName = "src", Path = "scripts", IncludeData = true };
        ScriptsFolderCmdEditorBuilder builder = Container.Resolve<ScriptsFolderCmdEditorBuilder>(Container, folder);
        Assert.Equal(6, builder.Attributes.Count);
        Assert.Equal("/scriptsfolder /connection:\"" + Connection + "\" /database:\"src\" /path:\"scripts\" /includedata:\"yes\" /clearfolder:\"no\"", builder.Model.GetCmdText());
      });
    }
  }
}
