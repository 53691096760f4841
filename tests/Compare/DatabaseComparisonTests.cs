using System;
using System.IO;
using System.Linq;
using System.Xml;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.UI.Presenters;
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI;
using Tests.DataGeneration;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class DatabaseComparisonTests : IDisposable
  {
    private const string Source = "sytator_cmp_source";
    private const string Target = "sytator_cmp_target";

    public DatabaseComparisonTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL, email VARCHAR(100) NULL, balance DECIMAL(10,2) NOT NULL DEFAULT 0)",
        "CREATE TABLE " + Target + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(20) NOT NULL, phone VARCHAR(20) NULL, balance DECIMAL(10,2) NOT NULL DEFAULT 0)",
        "CREATE TABLE " + Source + ".orders (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, amount INT UNSIGNED NOT NULL, status ENUM('new','done') NOT NULL)",
        "CREATE TABLE " + Target + ".legacy (code CHAR(3) NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Source + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL, price INT NOT NULL)",
        "CREATE TABLE " + Target + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL, price INT NOT NULL)",
        "INSERT INTO " + Source + ".items VALUES (1, 'same', 10), (2, 'new title', 20), (3, 'only source', 30), (5, NULL, 50)",
        "INSERT INTO " + Target + ".items VALUES (1, 'same', 10), (2, 'old title', 20), (4, 'only target', 40), (5, 'x''y', 50)");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    private static IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container; }
    }

    private static T Compare<T>() where T : class, IStorageComparison
    {
      T comparison = Container.Resolve<T>();
      TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
      comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
      comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
      return comparison;
    }

    [Fact]
    public void ASchemaComparisonListsTheDifferingTablesAndColumnsAndItsScriptLeavesNoDifference()
    {
      TestHost.Run(() =>
      {
        SchemaComparison comparison = Compare<SchemaComparison>();
        comparison.Compare();
        var states = comparison.Result.ComparisonObjects.ToDictionary(o => o.Name, o => o.State);
        Assert.Equal(ComparisonState.Different, states["customers"]);
        Assert.Equal(ComparisonState.Identical, states["items"]);
        Assert.Equal(ComparisonState.Target, states["legacy"]);
        Assert.Equal(ComparisonState.Source, states["orders"]);
        SchemaComparisonObject customers = comparison.Result.ComparisonObjects.Single(o => o.Name == "customers");
        Assert.Equal(new[] { "balance:" + ComparisonState.Identical, "email:" + ComparisonState.Source, "id:" + ComparisonState.Identical, "name:" + ComparisonState.Different, "phone:" + ComparisonState.Target }, customers.Children.Select(c => c.Name + ":" + c.State).OrderBy(c => c));

        SchemaSynchronization synchronization = Container.Resolve<SchemaSynchronization>();
        synchronization.Initialize(comparison);
        string script = synchronization.GetScript();
        Assert.Contains("CREATE TABLE `" + Target + "`.`orders`", script);
        Assert.Contains("DROP TABLE `" + Target + "`.`legacy`", script);
        Assert.Contains("ADD COLUMN `email` varchar(100) NULL", script);
        Assert.DoesNotContain("items", script);

        synchronization.Synchronize(SynchronizeType.Direct, null);
        comparison.Compare();
        Assert.All(comparison.Result.ComparisonObjects, o => Assert.Equal(ComparisonState.Identical, o.State));
      });
    }

    [Fact]
    public void ADataComparisonListsRowsByStatusAndItsSynchronizationMakesTheTargetRowsEqual()
    {
      TestHost.Run(() =>
      {
        DataComparison comparison = Compare<DataComparison>();
        comparison.Compare();
        DataComparisonObject items = comparison.Result.ComparisonObjects.Single(o => o.Name == "items");
        Assert.Equal(new[] { "id" }, items.KeyColumns);
        Assert.Equal(1, items.ComparisonResult.SourceRecordCount);
        Assert.Equal(2, items.ComparisonResult.DifferentRecordCount);
        Assert.Equal(1, items.ComparisonResult.TargetRecordCount);
        Assert.Equal(1, items.ComparisonResult.EqualRecordCount);
        Assert.True(comparison.Result.ComparisonObjects.Single(o => o.Name == "orders").Unmapped);

        DataSynchronization synchronization = Container.Resolve<DataSynchronization>();
        synchronization.Initialize(comparison);
        string script = synchronization.GetScript();
        Assert.Contains("UPDATE `" + Target + "`.`items` SET `price` = 20, `title` = 'new title' WHERE `id` = 2", script);
        Assert.Contains("DELETE FROM `" + Target + "`.`items` WHERE `id` = 4", script);

        synchronization.Synchronize(SynchronizeType.Direct, null);
        Assert.Equal(Query("SELECT id, title, price FROM " + Source + ".items ORDER BY id").Select(r => string.Join("|", r)),
          Query("SELECT id, title, price FROM " + Target + ".items ORDER BY id").Select(r => string.Join("|", r)));
      });
    }

    [Fact]
    public void ExcludedObjectsAndRecordsAreNotSynchronized()
    {
      TestHost.Run(() =>
      {
        DataComparison comparison = Compare<DataComparison>();
        comparison.Compare();
        DataComparisonObject items = comparison.Result.ComparisonObjects.Single(o => o.Name == "items");
        items.IncludeTargetRecords = false;
        items.ComparisonResult.GetRecords(ComparisonState.Different).First(r => DataComparison.ToText(r.Source[0]) == "2").Included = false;
        Assert.Equal(1, items.IncludedDifferentRecordCount);
        DataSynchronization synchronization = Container.Resolve<DataSynchronization>();
        synchronization.Initialize(comparison);
        synchronization.Synchronize(SynchronizeType.Direct, null);
        Assert.Equal(new[] { "1|same", "2|old title", "3|only source", "4|only target", "5|" },
          Query("SELECT id, title FROM " + Target + ".items ORDER BY id").Select(r => string.Join("|", r)));

        SchemaComparison schema = Compare<SchemaComparison>();
        schema.Compare();
        schema.Result.ComparisonObjects.Single(o => o.Name == "legacy").IncludeInScript = false;
        SchemaSynchronization schemaSynchronization = Container.Resolve<SchemaSynchronization>();
        schemaSynchronization.Initialize(schema);
        Assert.DoesNotContain("legacy", schemaSynchronization.GetScript());
        schema.Result.ComparisonObjects.Single(o => o.Name == "orders").ExcludedByFilter = true;
        StringWriter preview = new StringWriter();
        schemaSynchronization.WriteUpdateScript(preview, null, null);
        Assert.DoesNotContain("orders", preview.ToString());
        Assert.Contains("customers", preview.ToString());
      });
    }

    [Fact]
    public void ATableMappedToAnotherNameIsComparedWithIt()
    {
      TestHost.Run(() =>
      {
        SchemaComparison comparison = Compare<SchemaComparison>();
        comparison.Mapper.MapComparisonObject("orders", "legacy");
        comparison.Compare();
        SchemaComparisonObject orders = comparison.Result.ComparisonObjects.Single(o => o.Name == "orders");
        Assert.Equal("legacy", orders.Target.Name);
        Assert.Equal(ComparisonState.Different, orders.State);
        Assert.DoesNotContain(comparison.Result.ComparisonObjects, o => o.Name == "legacy");
      });
    }

    [Fact]
    public void TheDdlFormatterBreaksTheLinesOfEachStatementOfAScript()
    {
      TestHost.Run(() =>
      {
        string text = Container.Resolve<ICodeFormatter>().FormatText("CREATE TABLE a (id INT,name VARCHAR(5));CREATE TABLE b (id INT,code CHAR(3));", null, new CodeFormatterSettings(Container));
        Assert.Equal("CREATE TABLE a (\n  id INT,\n  name VARCHAR(5)\n);\nCREATE TABLE b (\n  id INT,\n  code CHAR(3)\n);", text);
      });
    }

    [Fact]
    public void ADatabaseExportedToAScriptsFolderIsRebuiltFromItsScripts()
    {
      TestHost.Run(() =>
      {
        string folder = Path.Combine(Path.GetTempPath(), "sytator_cmp_scripts");
        if (Directory.Exists(folder))
          Directory.Delete(folder, true);
        DataSourceExport export = Container.Resolve<DataSourceExport>(new DataSourceExportModel
        {
          Connection = new TestConnectionSupport(TestMySql.ConnectionString), Database = Source, IncludeData = true,
          SourceType = StorageTypes.Database, DestinationType = StorageTypes.ScriptsFolder, DestinationPath = folder
        });
        export.Options.ScriptsFolderStructureOptions.FolderStructure["Data"].SubfolderName = "$type$";
        export.Start(true);
        Assert.True(export.IsDone);
        Assert.Equal(new[] { "customers.sql", "items.sql", "orders.sql" }, Directory.GetFiles(Path.Combine(folder, "Tables")).Select(Path.GetFileName).OrderBy(f => f));
        Assert.Equal(new[] { "items.sql" }, Directory.GetFiles(Path.Combine(folder, "Data")).Select(Path.GetFileName));

        Execute("DROP DATABASE " + Target, "CREATE DATABASE " + Target);
        foreach (string file in Directory.GetFiles(Path.Combine(folder, "Tables")).Concat(Directory.GetFiles(Path.Combine(folder, "Data"))))
          Execute("USE " + Target, File.ReadAllText(file));
        SchemaComparison comparison = Compare<SchemaComparison>();
        comparison.Compare();
        Assert.All(comparison.Result.ComparisonObjects, o => Assert.Equal(ComparisonState.Identical, o.State));
        Assert.Equal(4, Query("SELECT * FROM " + Target + ".items").Count);
        Directory.Delete(folder, true);
      });
    }

    [Fact]
    public void TheProgressPresentersFollowTheStagesOfAComparison()
    {
      TestHost.Run(() =>
      {
        SchemaComparison schema = Compare<SchemaComparison>();
        ComparisonProgressPresenter schemaPresenter = new ComparisonProgressPresenter(ComparisonOperationType.Comparison, schema);
        ProgressControl control = new ProgressControl();
        schemaPresenter.OnReady(control);
        schema.OperationProgress += (s, e) => schemaPresenter.Progress(e);
        schema.Compare();
        Assert.Equal(new[] { TaskState.Complete, TaskState.Complete, TaskState.Complete, TaskState.Complete, TaskState.Running }, schemaPresenter.DataSource.Select(t => t.Status).ToArray());
        Assert.Equal("orders", schemaPresenter.DataSource[4].ProgressDescription);
        Assert.Equal(80, control.OverallProgress);

        DataComparison data = Compare<DataComparison>();
        DataComparisonProgressViewPresenter dataPresenter = new DataComparisonProgressViewPresenter(ComparisonOperationType.DataComparison, data);
        dataPresenter.OnReady(control);
        data.OperationProgress += (s, e) => dataPresenter.Progress(e);
        data.Compare();
        Assert.Equal(new[] { TaskState.Complete, TaskState.Active }, dataPresenter.DataSource.Select(t => t.Status).ToArray());
        Assert.Equal("3 of 4 objects processedorders", dataPresenter.DataSource[1].ProgressDescription);

        DataSynchronization synchronization = Container.Resolve<DataSynchronization>();
        synchronization.Initialize(data);
        gVDj.DataSynchronizationProgressViewPresenter syncPresenter = new gVDj.DataSynchronizationProgressViewPresenter(SynchronizeType.Synchronization, synchronization);
        syncPresenter.OnReady(control);
        syncPresenter.Progress(new ComparisonProgressEventArgs(0) { ObjectsCount = 2, ObjectsProcessed = 1 });
        syncPresenter.Progress(new ProgressEventArgs(2, 5));
        Assert.Equal(new object[] { CompareSR.Populating, TaskState.Running, 40 }, new object[] { syncPresenter.DataSource[0].Description, syncPresenter.DataSource[0].Status, syncPresenter.DataSource[0].Position });
      });
    }

    [Fact]
    public void ComparisonDocumentsSaveAndOpenAgainWithTheirSettings()
    {
      TestHost.Run(() =>
      {
        string file = Path.Combine(Path.GetTempPath(), "sytator_cmp.scomp");
        SchemaComparison schema = Compare<SchemaComparison>();
        schema.Mapper.MapComparisonObject("orders", "legacy");
        schema.Compare();
        schema.Result.ComparisonObjects.Single(o => o.Name == "customers").IncludeInScript = false;
        using (XmlTextWriter writer = new XmlTextWriter(file, null))
          Container.Resolve<SchemaCompareSerializer>().Serialize(writer, new CompareSerializationSettings(schema, null, w => w.WriteElementString("Filter", "3"), null));

        SchemaComparison loaded = Container.Resolve<SchemaComparison>();
        string filter = null;
        using (XmlTextReader reader = new XmlTextReader(file))
          Container.Resolve<SchemaCompareSerializer>().Deserialize(reader, new CompareSerializationSettings(loaded, r => filter = r.Name + "=" + r.ReadString(), null, null));
        Assert.Equal("Filter=3", filter);
        Assert.Equal(Target, loaded.TargetProvider.SchemaName);
        Assert.Equal(TestMySql.ConnectionString, loaded.SourceProvider.ConnectionSupport.ConnectionString);
        Assert.Equal("legacy", loaded.Mapper.GetTargetName("orders"));
        loaded.Compare();
        Assert.False(loaded.Result.ComparisonObjects.Single(o => o.Name == "customers").IncludeInScript);
        Assert.True(loaded.Result.ComparisonObjects.Single(o => o.Name == "orders").IncludeInScript);

        file = Path.ChangeExtension(file, ".dcomp");
        DataComparison data = Compare<DataComparison>();
        data.SourceToTargetDirection = false;
        data.ExcludedObjects.Add("items");
        data.Map(ResetMapType.BestMatches);
        ((DataComparisonObject)data.Mapper.ComparisonObjects.Single(o => o.Source.Name == "items")).SourceSqlFilter = "id <> 3";
        using (XmlTextWriter writer = new XmlTextWriter(file, null))
          Container.Resolve<DataCompareSerializer>().Serialize(writer, new CompareSerializationSettings(data, null, null, null));
        DataComparison loadedData = Container.Resolve<DataComparison>();
        using (XmlTextReader reader = new XmlTextReader(file))
          Container.Resolve<DataCompareSerializer>().Deserialize(reader, new CompareSerializationSettings(loadedData, null, null, null));
        Assert.False(loadedData.SourceToTargetDirection);
        loadedData.Compare();
        Assert.False(loadedData.Result.ComparisonObjects.Single(o => o.Name == "items").IncludeInComparison);
        Assert.DoesNotContain(loadedData.Result.ComparisonObjects.Single(o => o.Name == "items").ComparisonResult.Records, r => r.State == ComparisonState.Source);
        using (XmlTextReader reader = new XmlTextReader(file))
          Assert.Throws<XmlSerializationException>(() => Container.Resolve<SchemaCompareSerializer>().Deserialize(reader, new CompareSerializationSettings(new SchemaComparison(), null, null, null)));
        File.Delete(file);
        File.Delete(Path.ChangeExtension(file, ".scomp"));
      });
    }
  }
}
