using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Controls;
using Tests.DataGeneration;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class DestinationTests : IDisposable
  {
    private const string Source = "sytator_dest_source";
    private const string Target = "sytator_dest_target";

    public DestinationTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL)",
        "CREATE TABLE " + Target + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(20) NOT NULL)");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    private static IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container; }
    }

    private static DataSourceExport Export(StorageTypes type, string path)
    {
      DataSourceExport export = Container.Resolve<DataSourceExport>(new DataSourceExportModel
      {
        Connection = new TestConnectionSupport(TestMySql.ConnectionString), Database = Source,
        SourceType = StorageTypes.Database, DestinationType = type, DestinationPath = path
      });
      export.Start(true);
      return export;
    }

    [Fact]
    public void TheDestinationFormHandsBackTheDatabaseItWasGivenAndTheComparisonReadsIt()
    {
      TestHost.Run(() =>
      {
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        using (DatabaseComparisonDestinationForm form = Container.Resolve<DatabaseComparisonDestinationForm>(Container, ComparisonType.Schema, true))
        {
          form.Initialize(new DatabaseMetadataProvider(connection, Source), true);
          IDestination destination = form.GetDestination();
          Assert.Equal(StorageTypes.Database, destination.Type);
          Assert.True(destination.IsValid);
          SchemaComparison comparison = Container.Resolve<SchemaComparison>();
          comparison.SourceProvider = form.GetProvider();
          comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
          Assert.False(destination.NeedChangeProvider(comparison.SourceProvider));
          comparison.Compare();
          Assert.Equal(ComparisonState.Different, comparison.Result.ComparisonObjects.Single(o => o.Name == "customers").State);
        }
      });
    }

    [Fact]
    public void ASnapshotTheExportWritesIsReadBackThroughTheSnapshotDestination()
    {
      TestHost.Run(() =>
      {
        string path = Path.Combine(Path.GetTempPath(), "sytator_dest.snap");
        Export(StorageTypes.Snapshot, path);
        using (DestinationChooseControl chooser = new DestinationChooseControl(Container) { SupportedTypes = StorageTypes.Database | StorageTypes.Snapshot | StorageTypes.ScriptsFolder })
        {
          chooser.StorageType = StorageTypes.Snapshot;
          IDestination destination = chooser.CurrentDestination;
          Assert.IsType<SnapshotDestinationControl>(destination);
          destination.SetProperty(DestinationProperty.ConnectionReadOnly, path);
          Stopwatch watch = Stopwatch.StartNew();
          while (!destination.IsValid && watch.ElapsedMilliseconds < 5000)
            Application.DoEvents();
          Assert.True(destination.IsValid);
          Assert.Contains(Query("SELECT VERSION()")[0][0].ToString(), (string)destination.GetProperty(DestinationProperty.ServerVersion));
          SnapshotMetadataProvider provider = Container.Resolve<SnapshotMetadataProvider>(Container, path);
          Assert.False(destination.NeedChangeProvider(provider));
          provider.Open();
          Assert.Equal(Source, provider.SchemaName);
        }
        File.WriteAllText(path, "CREATE TABLE t (id INT);");
        Assert.Throws<Devart.SytaTor.Snapshot.InvalidSnapshotException>(() => Container.Resolve<SnapshotMetadataProvider>(Container, path).Open());
        File.Delete(path);
      });
    }

    [Fact]
    public void AScriptsFolderDestinationIsValidOnlyForAnExistingFolderWithItsServerProperties()
    {
      TestHost.Run(() =>
      {
        string folder = Path.Combine(Path.GetTempPath(), "sytator_dest_scripts");
        if (Directory.Exists(folder))
          Directory.Delete(folder, true);
        Export(StorageTypes.ScriptsFolder, folder);
        using (DestinationChooseControl chooser = new DestinationChooseControl(Container) { SupportedTypes = StorageTypes.Database | StorageTypes.ScriptsFolder })
        {
          chooser.StorageType = StorageTypes.ScriptsFolder;
          IDestination destination = chooser.CurrentDestination;
          Assert.False(destination.IsValid);
          destination.SetProperty(DestinationProperty.ServerVersion, "10.11");
          destination.SetProperty(DestinationProperty.Collation, "utf8mb4_general_ci");
          destination.SetProperty(DestinationProperty.Folder, folder + "_missing");
          Assert.False(destination.IsValid);
          destination.SetProperty(DestinationProperty.Folder, folder);
          Assert.True(destination.IsValid);
          Assert.Equal("sytator_dest_scripts", destination.GetProperty(DestinationProperty.SchemaName));
        }
        Directory.Delete(folder, true);
      });
    }
  }
}
