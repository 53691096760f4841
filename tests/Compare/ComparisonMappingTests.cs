using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Wizards;
using Tests.DataGeneration;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class ComparisonMappingTests : IDisposable
  {
    private const string Source = "sytator_mapping_source";
    private const string Target = "sytator_mapping_target";

    public ComparisonMappingTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL)",
        "CREATE TABLE " + Target + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL)",
        "CREATE TABLE " + Source + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "CREATE TABLE " + Target + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "CREATE TABLE " + Source + ".notes (body VARCHAR(30) NULL)",
        "CREATE TABLE " + Target + ".notes (body VARCHAR(30) NULL)",
        "CREATE TABLE " + Source + ".people (id INT NOT NULL PRIMARY KEY, email VARCHAR(30) NOT NULL, UNIQUE KEY email_key (email))",
        "CREATE TABLE " + Target + ".people (id INT NOT NULL PRIMARY KEY, email VARCHAR(30) NOT NULL, UNIQUE KEY email_key (email))",
        "INSERT INTO " + Source + ".people VALUES (1, 'ann@example.com'), (3, 'bob@example.com')",
        "INSERT INTO " + Target + ".people VALUES (2, 'ann@example.com')",
        "CREATE TABLE " + Source + ".orders (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Target + ".legacy (code CHAR(3) NOT NULL PRIMARY KEY)");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    [Fact]
    public void TheMappingPageListsTheTablesMatchedByNameWithTheirKeysAndWhatItUnmapsOrExcludesIsNotComparedAndAPairIsComparedByItsChosenKeyAndFilter()
    {
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
        DataComparison comparison = container.Resolve<DataComparison>();
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
        comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
        comparison.Options = new SimpleOptionGroup();
        using (SytaTorWizard wizard = new SytaTorWizard(container))
        using (MappingPage page = new MappingPage(wizard))
        {
          MappingController controller = new MappingController(container);
          controller.Initialize(wizard, page, comparison, ServiceManager.Messages);
          controller.Load(false);

          Assert.Equal(new[] { "customers:customers", "items:items", "notes:notes", "people:people" }, page.DataTable.Rows.Cast<DataRow>().Select(r => r[DatabaseComparisonMappingPage.ColumnObjectName] + ":" + ((IComparisonObject)r[DatabaseComparisonMappingPage.ColumnInclude]).Target.Name));
          Assert.Equal(new[] { "orders" }, comparison.Mapper.SourceUnmappedObjects.Select(o => o.Name));
          Assert.Equal(new[] { "legacy" }, comparison.Mapper.TargetUnmappedObjects.Select(o => o.Name));
          DataComparisonObject[] objects = page.DataTable.Rows.Cast<DataRow>().Select(r => (DataComparisonObject)r[DatabaseComparisonMappingPage.ColumnInclude]).ToArray();
          Assert.Equal(new[] { "id" }, objects[1].KeyColumns);
          Assert.Null(objects[1].ValidityDescription);
          Assert.Equal(DataComparison.NoKeyDescription, objects[2].ValidityDescription);
          Assert.True(DataComparisonRepositoryItemIncludeEdit.EnabledFor(objects[1]));
          Assert.False(DataComparisonRepositoryItemIncludeEdit.EnabledFor(objects[2]));
          Assert.Equal(new[] { "PRIMARY", "email_key" }, objects[3].UniqueKeys.Keys);
          objects[3].SetUniqueKey("email_key", true);
          objects[3].SourceSqlFilter = "id < 3";
          ToolStripItem[] toolbar = page.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).ToArray();
          toolbar.Single(i => i.Text == CompareSR.DatabaseComparisonMappingPage_Refresh).PerformClick();
          Assert.NotSame(objects[3], page.DataTable.Rows[3][DatabaseComparisonMappingPage.ColumnInclude]);

          page.GridView.SetRowCellValue(1, page.GridView.Columns[DatabaseComparisonMappingPage.ColumnCachedInclude], false);
          page.GridView.FocusedRowHandle = 0;
          page.GridView.SelectRow(0);
          toolbar.Single(i => i.Text == CompareSR.DatabaseComparisonMappingPage_UnmapObjects).PerformClick();

          Assert.Equal(new[] { "items", "notes", "people" }, page.DataTable.Rows.Cast<DataRow>().Select(r => (string)r[DatabaseComparisonMappingPage.ColumnObjectName]));
          Assert.Equal(new[] { "orders", "customers" }, comparison.Mapper.SourceUnmappedObjects.Select(o => o.Name));
          Assert.Equal(CompareOperationType.GridRebuild, controller.Operations);
          comparison.Compare();
          Assert.True(comparison.Result.ComparisonObjects.Where(o => o.Name == "customers").All(o => o.Unmapped));
          Assert.False(comparison.Result.ComparisonObjects.Single(o => o.Name == "items").IncludeInComparison);
          DataComparisonObject people = comparison.Result.ComparisonObjects.Single(o => o.Name == "people");
          Assert.Equal(new[] { "email" }, people.KeyColumns);
          Assert.Equal(new[] { ComparisonState.Different }, people.ComparisonResult.Records.Select(r => r.State).ToArray());
        }
      });
    }

    private class MappingPage : DatabaseComparisonMappingPage
    {
      public MappingPage(IWizard wizard) : base(wizard)
      {
      }

      protected override string ObjectsNotFoundLabelText
      {
        get { return string.Empty; }
      }
    }

    private class MappingController : DatabaseComparisonMappingPageController<DataComparison, DataComparisonObject>
    {
      public MappingController(IIocContainer container) : base(container)
      {
      }

      public CompareOperationType Operations { get; private set; } = CompareOperationType.Map;

      protected override bool NeedGenerateObjectsFullName
      {
        get { return false; }
      }

      protected override CompareOperationType CompareOperations
      {
        get { return Operations; }
        set { Operations = value; }
      }

      protected override void Remap(ResetMapType remapType)
      {
        Comparison.Remap(remapType);
      }

      protected override void Map(ResetMapType remapType)
      {
        Comparison.Map(remapType);
      }

      protected override CompareOperationType UpdateCompareOperations(IStorageComparison dataComparison, IOptionGroup etalonOptions, IOptionGroup wizardOptions)
      {
        return Operations;
      }

      protected override IComparisonObject FindMappedObject(IDbTable findObject, bool isSource)
      {
        return null;
      }

      protected override DatabaseComparisonCustomColumnMappingForm CreateCustomColumnMappingForm(DataComparison comparison, IComparisonObject compareObject, IIocContainer container)
      {
        return null;
      }

      protected override void ShowObjectMappingForm(ShowObjectMappingFormMode mode)
      {
      }
    }
  }
}
