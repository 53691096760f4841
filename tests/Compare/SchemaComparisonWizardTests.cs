using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.DbObjects;
using Tests.DataGeneration;
using Tests.Studio;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class SchemaComparisonWizardTests : IDisposable
  {
    private const string Source = "sytator_schemawiz_source";
    private const string Target = "sytator_schemawiz_target";

    public SchemaComparisonWizardTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".accounts (id INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL)",
        "CREATE TABLE " + Target + ".accounts (id INT NOT NULL PRIMARY KEY, title VARCHAR(50) NOT NULL)",
        "CREATE TABLE " + Source + ".same (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Target + ".same (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Source + ".orders (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Target + ".old_orders (id INT NOT NULL PRIMARY KEY)");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    private static IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container; }
    }

    private static SchemaComparisonWizard CreateWizard(bool withDatabases)
    {
      IWizard wizard = (IWizard)Container.Resolve<ISchemaComparisonWizard>();
      wizard.SetProperty("Comparison", Container.Resolve<ISchemaComparison>());
      if (withDatabases)
      {
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        wizard.SetProperty("SourceDataConnectionSupport", connection);
        wizard.SetProperty("SourceSchema", Source);
        wizard.SetProperty("TargetDataConnectionSupport", connection);
        wizard.SetProperty("TargetSchema", Target);
      }
      SchemaComparisonWizard schemaWizard = (SchemaComparisonWizard)wizard;
      schemaWizard.IsModal = false;
      wizard.Execute();
      return schemaWizard;
    }

    [Fact]
    public void TheSourceTargetPageRefusesToGoOnWithoutASourceAndATarget()
    {
      TestHost.Run(() =>
      {
        using (SchemaComparisonWizard wizard = CreateWizard(false))
        {
          Assert.Equal("PageSchemaComparisonSourceTarget", wizard.CurrentPageId);
          Assert.False(((SchemaComparisonSourceTargetPage)wizard.CurrentPage).IsPageValid);
          StudioCommandsTests.WhenShown(f => f.GetType().FullName.Contains("MessageBox"), box => box.Close());
          wizard.ShowNextPage(true);
          Assert.Equal("PageSchemaComparisonSourceTarget", wizard.CurrentPageId);
          wizard.Close();
        }
      });
    }

    [Fact]
    public void ThePagesHoldTheDatabasesOptionsAndMatchedTablesAndTheMappingFormsMapTablesAndColumnsForTheComparison()
    {
      TestHost.Run(() =>
      {
        using (SchemaComparisonWizard wizard = CreateWizard(true))
        {
          SchemaComparison comparison = wizard.SchemaComparison;
          Assert.True(((SchemaComparisonSourceTargetPage)wizard.CurrentPage).IsPageValid);
          wizard.ShowNextPage(true);
          Assert.Equal("PageSchemaComparisonOptions", wizard.CurrentPageId);
          Assert.Equal(Source, comparison.SourceProvider.SchemaName);
          Assert.Equal(Target, comparison.TargetProvider.SchemaName);
          SchemaComparisonOptionsPage optionsPage = (SchemaComparisonOptionsPage)wizard.CurrentPage;
          CompareOptionsEditControl options = All(optionsPage).OfType<CompareOptionsEditControl>().Single();
          Assert.Same(((ComparisonOptionsContainer)comparison.Options).ComparisonOptions, options.OptionGroup);
          options.OptionGroup.SetValue("QuoteObjectNames", false);

          optionsPage.SaveState();
          wizard.ShowPage(wizard.Pages.IndexOf(wizard.GetPage("PageComparisonMapping")), true);
          Assert.False(((ComparisonOptionsContainer)comparison.Options).ComparisonOptions.GetValue<bool>("QuoteObjectNames"));
          SchemaComparisonTableMappingPage mappingPage = (SchemaComparisonTableMappingPage)wizard.CurrentPage;
          Assert.Equal(new[] { "accounts", "same" }, mappingPage.DataTable.Rows.Cast<DataRow>().Select(r => (string)r[DatabaseComparisonMappingPage.ColumnObjectName]));
          Assert.Equal(new[] { "orders" }, comparison.Mapper.SourceUnmappedObjects.Select(o => o.Name));
          string mapped = null;
          using (CustomQueriesMappingForm objects = Container.Resolve<CustomQueriesMappingForm>())
          {
            objects.Initialize(comparison, (source, target, keepOpen, replaced) => mapped = source.Name + ":" + target.Name, true, null, ShowObjectMappingFormMode.ShowAll);
            objects.Show();
            CustomQueryMappingControl.QueryEdit query = All(objects).OfType<CustomQueryMappingControl.QueryEdit>().First();
            ToolStripItem validate = All(query).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == CompareRes.CustomQueriesMappingForm_btValidate_Text);
            bool validated = false, told = false;
            query.Validate += (s, e) => validated = true;
            StudioCommandsTests.WhenShown(f => f.GetType().FullName.Contains("MessageBox"), box => { told = true; box.Close(); });
            validate.PerformClick();
            Assert.True(validated);
            Assert.True(told);
            CustomQueryMappingControl.DataObjectsView[] views = All(objects).OfType<CustomQueryMappingControl.DataObjectsView>().ToArray();
            foreach (CustomQueryMappingControl.DataObjectsView view in views)
              view.SelectedObject = view.Items.Cast<IDbTable>().Single(t => t.Name == "orders" || t.Name == "old_orders");
            objects.btOk.PerformClick();
          }
          Assert.Equal("orders:old_orders", mapped);

          SchemaComparisonObject accounts = (SchemaComparisonObject)mappingPage.DataTable.Rows[0][DatabaseComparisonMappingPage.ColumnInclude];
          using (SchemaComparisonCustomColumnMappingForm form = Container.Resolve<SchemaComparisonCustomColumnMappingForm>())
          {
            form.Initialize(comparison, accounts);
            form.Show();
            MapColumn(form, "name", ((DbTable)accounts.Target).Columns.Cast<DbColumn>().Single(c => c.Name == "title"));
            form.DialogResult = DialogResult.OK;
            form.Close();
          }
          Assert.True(accounts.CustomMappedSubObjects);
          comparison.Compare();
          SchemaComparisonObject compared = comparison.Result.ComparisonObjects.Single(o => o.Name == "accounts");
          Assert.Equal(new[] { "id:id", "name:title" }, compared.Children.Select(c => c.Source.Name + ":" + c.Target.Name));
          wizard.Close();
        }
      });
    }

    private static void MapColumn(Form form, string source, DbColumn target)
    {
      CustomGridControl grid = All(form).OfType<CustomGridControl>().Single();
      CheckColumnGridView view = (CheckColumnGridView)grid.MainView;
      DataTable table = (DataTable)grid.DataSource;
      DataRow row = table.Rows.Cast<DataRow>().Single(r => ((DbColumn)r["Source"]).Name == source);
      view.SetRowCellValue(view.GetRowHandle(table.Rows.IndexOf(row)), view.Columns["Target"], target);
    }

    private static IEnumerable<Control> All(Control control)
    {
      return control.Controls.Cast<Control>().SelectMany(c => All(c).Concat(new[] { c }));
    }
  }
}
