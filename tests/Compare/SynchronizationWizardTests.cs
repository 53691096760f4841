using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell.Controls;
using Devart.SytaTor.Compare.Wizards;
using DevExpress.XtraEditors;
using Tests.DataGeneration;
using Tests.Studio;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class SynchronizationWizardTests : IDisposable
  {
    private const string Source = "sytator_syncwiz_source";
    private const string Target = "sytator_syncwiz_target";
    private readonly string folder = Path.Combine(Path.GetTempPath(), "sytator_syncwiz_" + Guid.NewGuid().ToString("N"));

    public SynchronizationWizardTests()
    {
      Directory.CreateDirectory(folder);
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "CREATE TABLE " + Target + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "INSERT INTO " + Source + ".items VALUES (1, 'same'), (2, 'new'), (3, 'only source')",
        "INSERT INTO " + Target + ".items VALUES (1, 'same'), (2, 'old'), (4, 'only target')");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
      Directory.Delete(folder, true);
    }

    private static IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container; }
    }

    private static DataComparison Compare()
    {
      DataComparison comparison = Container.Resolve<DataComparison>();
      TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
      comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
      comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
      comparison.Compare();
      return comparison;
    }

    private DatabaseSynchronizationWizard<DataComparisonObject> ShowWizard(DataComparison comparison)
    {
      DataSynchronization synchronization = Container.Resolve<DataSynchronization>();
      synchronization.Initialize(comparison);
      DatabaseSynchronizationWizard<DataComparisonObject> wizard = Container.Resolve<DatabaseSynchronizationWizard<DataComparisonObject>>();
      wizard.SetDatabaseSynchronization(synchronization);
      wizard.DefaultFilePath = folder;
      wizard.Options.SetValue("SynchronizationFileName", "");
      wizard.IsModal = false;
      wizard.Execute();
      return wizard;
    }

    private static T Find<T>(Control page, string name) where T : Control
    {
      return (T)page.Controls.Find(name, true).Single();
    }

    private static void AnswerMessage(string button)
    {
      StudioCommandsTests.WhenShown(f => f.GetType().FullName.Contains("MessageBox"), box =>
        All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());
    }

    private static IEnumerable<Control> All(Control control)
    {
      return control.Controls.Cast<Control>().SelectMany(c => All(c).Concat(new[] { c }));
    }

    private static void NextRefused(Wizard wizard)
    {
      AnswerMessage("OK");
      string page = wizard.CurrentPageId;
      wizard.ShowNextPage(true);
      Assert.Equal(page, wizard.CurrentPageId);
    }

    [Fact]
    public void ThePagesHoldTheOutputChoiceFileAndOptionsAndRefuseAnEmptyFileOrBackupFolder()
    {
      TestHost.Run(() =>
      {
        var wizard = ShowWizard(Compare());
        Assert.Equal("PageDatabaseSynchronizationOutput", wizard.CurrentPageId);
        Control page = wizard.CurrentPage;
        Find<CheckEdit>(page, "rbSaveToFile").Checked = true;
        Find<ButtonEdit>(page, "edOutFile").Text = string.Empty;
        NextRefused(wizard);
        Find<ButtonEdit>(page, "edOutFile").Text = Path.Combine(folder, "items_sync");
        wizard.ShowNextPage(true);
        Assert.Equal(SynchronizeType.File, wizard.Options.GetValue<SynchronizeType>("SynchronizeType"));
        Assert.Equal(Path.Combine(folder, "items_sync.sql"), wizard.Options.GetValue<string>("SynchronizationFileName"));

        Assert.Equal("PageDatabaseSynchronizationOptions", wizard.CurrentPageId);
        page = wizard.CurrentPage;
        Find<CheckEdit>(page, "chkExcludeComments").Checked = true;
        Find<CheckEdit>(page, "chkExecuteAsSingleTransaction").Checked = false;
        Find<BrowsePathControl>(page, "pnBackup").Checked = true;
        Find<BrowsePathControl>(page, "pnBackup").Path = string.Empty;
        NextRefused(wizard);
        Find<BrowsePathControl>(page, "pnBackup").Checked = false;
        wizard.ShowNextPage(true);
        Assert.Equal("PageDatabaseSynchronizationAdditionalScripts", wizard.CurrentPageId);
        Assert.True(wizard.Options.GetValue<bool>("ExcludeComments"));
        Assert.False(wizard.Options.GetValue<bool>("ExecuteAsSingleTransaction"));
        wizard.Close();
      });
    }

    [Fact]
    public void TheWizardsSynchronizationSavesTheScriptOrRunsItWithItsAdditionalScriptSoTheTargetMatchesTheSource()
    {
      TestHost.Run(() =>
      {
        DataComparison comparison = Compare();
        var wizard = ShowWizard(comparison);
        Find<CheckEdit>(wizard.CurrentPage, "rbSaveToFile").Checked = true;
        Find<ButtonEdit>(wizard.CurrentPage, "edOutFile").Text = Path.Combine(folder, "items_sync");
        Assert.True(wizard.Finish());
        wizard.DatabaseSynchronization.Start(true);
        string script = File.ReadAllText(Path.Combine(folder, "items_sync.sql"));
        Assert.Contains("DELETE FROM `" + Target + "`.`items` WHERE `id` = 4", script);
        Assert.Equal("2|old", string.Join("|", Query("SELECT id, title FROM " + Target + ".items WHERE id = 2").Single()));

        wizard = ShowWizard(comparison);
        Find<CheckEdit>(wizard.CurrentPage, "rbExecuteToDatabase").Checked = true;
        wizard.ShowNextPage(true);
        Find<BrowsePathControl>(wizard.CurrentPage, "pnBackup").Checked = true;
        Find<BrowsePathControl>(wizard.CurrentPage, "pnBackup").Path = Path.Combine(folder, "backup");
        wizard.ShowNextPage(true);
        Control page = wizard.CurrentPage;
        Find<CheckGroupControl>(page, "gbAfter").Checked = true;
        Find<CheckEdit>(page, "cbIsUseEmbeddedScriptAfter").Checked = true;
        Find<TableLayoutPanel>(page, "tplAfter").GetControlFromPosition(0, 1).Text = "CREATE TABLE " + Target + ".synchronized (id INT)";
        wizard.ShowNextPage(true);
        Assert.Equal("PageDatabaseSynchronizationSummary", wizard.CurrentPageId);
        AnswerMessage("Yes");
        Assert.True(wizard.Finish());
        wizard.DatabaseSynchronization.Start(true);
        Assert.All(Compare().Result.ComparisonObjects.Single(o => o.Name == "items").ComparisonResult.Records, r => Assert.Equal(ComparisonState.Identical, r.State));
        Assert.Empty(Query("SELECT * FROM " + Target + ".synchronized"));
        Assert.Contains("'only target'", File.ReadAllText(Path.Combine(folder, "backup", Target, "Data", "items.sql")));
      });
    }
  }
}
