using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.Shell.Controls;
using DevExpress.XtraGrid.Views.Grid;
using gVDj;
using Tests.DataGeneration;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class SchemaComparisonResultsTests : IDisposable
  {
    private const string Source = "sytator_schemares_source";
    private const string Target = "sytator_schemares_target";

    public SchemaComparisonResultsTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".accounts (id INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL, email VARCHAR(50) NOT NULL)",
        "CREATE TABLE " + Target + ".accounts (id INT NOT NULL PRIMARY KEY, name VARCHAR(20) NOT NULL, email VARCHAR(50) NULL, note TEXT NULL)",
        "INSERT INTO " + Target + ".accounts VALUES (1, 'a', NULL, NULL), (2, 'b', 'b@x', NULL)",
        "CREATE TABLE " + Source + ".same (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Target + ".same (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Target + ".old_log (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Source + ".owners (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Source + ".pets (id INT NOT NULL PRIMARY KEY, owner_id INT NOT NULL, CONSTRAINT fk_pets_owner FOREIGN KEY (owner_id) REFERENCES owners (id))");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    private static IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container; }
    }

    private static SchemaComparison Compare()
    {
      SchemaComparison comparison = Container.Resolve<SchemaComparison>();
      TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
      comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
      comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
      comparison.Compare();
      return comparison;
    }

    [Fact]
    public void TheIncludeCheckOfTheResultGridExcludesAnObjectFromTheScriptAndWarnsOfLostData()
    {
      TestHost.Run(() =>
      {
        SchemaComparison comparison = Compare();
        SchemaComparisonObject oldLog = comparison.Result.ComparisonObjects.Single(o => o.Name == "old_log");
        SchemaComparisonObject same = comparison.Result.ComparisonObjects.Single(o => o.Name == "same");
        Assert.Contains("old_log", oldLog.WarningMessage);
        Assert.Contains("accounts.note", comparison.Result.ComparisonObjects.Single(o => o.Name == "accounts").WarningMessage);

        IncludeCheckEdit edit = new IncludeCheckEdit();
        edit.EditValue = oldLog;
        Assert.Equal(CheckState.Checked, edit.CheckState);
        edit.Toggle();
        Assert.False(oldLog.IncludeInScript);
        Assert.Equal(CheckState.Unchecked, edit.CheckState);
        edit.EditValue = same;
        edit.Toggle();
        Assert.False(same.IncludeInScript);

        SchemaSynchronization synchronization = Container.Resolve<SchemaSynchronization>();
        synchronization.Initialize(comparison);
        string script = synchronization.GetScript();
        Assert.DoesNotContain("old_log", script);
        Assert.Contains("DROP COLUMN `note`", script);
      });
    }

    [Fact]
    public void AColumnThatBecomesNotNullIsAnIssueWhoseValueReplacesItsNullsWhenSynchronized()
    {
      TestHost.Run(() =>
      {
        SchemaComparison comparison = Compare();
        SchemaSynchronization synchronization = Container.Resolve<SchemaSynchronization>();
        synchronization.Initialize(comparison);
        WarningInfo warning = synchronization.GetWarningList(true).Single();
        Assert.Equal("accounts.email", warning.ObjectName);
        Assert.Equal(3, synchronization.GetWarningList(false).Count);
        warning.ResolveConfiguration.ResolvingType.CustomValue = " ";
        Assert.NotNull(warning.ResolveConfiguration.CheckValid());
        warning.ResolveConfiguration.ResolvingType.CustomValue = "'none'";
        synchronization.Synchronize(SynchronizeType.Direct, null);
        Assert.Equal(new[] { "1|none", "2|b@x" }, Query("SELECT id, email FROM " + Target + ".accounts ORDER BY id").Select(r => string.Join("|", r)));
      });
    }

    [Fact]
    public void AnExcludedTableThatAnIncludedTableReferencesIsAnAdditionalDependencyAndIsScriptedWhenIncludedAsOne()
    {
      TestHost.Run(() =>
      {
        SchemaComparison comparison = Compare();
        SchemaComparisonObject owners = comparison.Result.ComparisonObjects.Single(o => o.Name == "owners");
        owners.IncludeInScript = false;
        SchemaSynchronization synchronization = Container.Resolve<SchemaSynchronization>();
        synchronization.Initialize(comparison);
        Assert.Same(owners, synchronization.GetAdditionalDependencies().Single());
        Assert.Equal("pets", synchronization.GetDependencyReasons(owners).Values.Single().DependentObject.Name);
        Assert.DoesNotContain("`owners`", synchronization.GetScript());
        owners.IncludedAsDependency = true;
        Assert.Contains("CREATE TABLE `" + Target + "`.`owners`", synchronization.GetScript());
      });
    }

    [Fact]
    public void TheSchemaSynchronizationWizardShowsItsIssuesPageWhenTheComparisonHasAnIssueAndEndsOnItsSummary()
    {
      TestHost.Run(() =>
      {
        SchemaSynchronization synchronization = Container.Resolve<SchemaSynchronization>();
        synchronization.Initialize(Compare());
        SchemaSynchronizationWizard wizard = Container.Resolve<SchemaSynchronizationWizard>();
        wizard.SetDatabaseSynchronization(synchronization);
        wizard.Options.SetValue("SynchronizationFileName", string.Empty);
        wizard.IsModal = false;
        wizard.Execute();
        for (int step = 0; step < 3 && wizard.CurrentPageId != "PageSchemaSynchronizationIssues"; step++)
          wizard.ShowNextPage(true);
        Assert.Equal("PageSchemaSynchronizationIssues", wizard.CurrentPageId);
        for (int step = 0; step < 3 && wizard.CurrentPageId != "PageDatabaseSynchronizationSummary"; step++)
          wizard.ShowNextPage(true);
        Assert.Equal("PageDatabaseSynchronizationSummary", wizard.CurrentPageId);
        Assert.IsType<SchemaSynchronizationSummaryPage>(wizard.CurrentPage);
        wizard.Close();
      });
    }
  }
}
