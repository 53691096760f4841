using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Views;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.DataGeneration
{
  public class DgWizardTests : IDisposable
  {
    private const string Database = "sytator_dg_wizard";

    private readonly string connectionString;
    private Exception driveError;
    private readonly string script = Path.Combine(Path.GetTempPath(), "sytator_wizard_" + Guid.NewGuid().ToString("N") + ".sql");

    public DgWizardTests()
    {
      connectionString = TestMySql.ConnectionString;
      Execute(
        "DROP DATABASE IF EXISTS " + Database,
        "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".customers (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, name VARCHAR(50) NOT NULL, code VARCHAR(20) NOT NULL UNIQUE) ENGINE=InnoDB",
        "CREATE TABLE " + Database + ".orders (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, customer_id INT NOT NULL, amount INT NOT NULL, " +
        "CONSTRAINT fk_wizard_orders FOREIGN KEY (customer_id) REFERENCES customers (id)) ENGINE=InnoDB",
        "CREATE TABLE " + Database + ".notes (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, text VARCHAR(100) NULL) ENGINE=InnoDB");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Database);
      File.Delete(script);
    }

    private long Count(string table)
    {
      using (MySqlConnection connection = new MySqlConnection(connectionString))
      {
        connection.Open();
        using (MySqlCommand command = new MySqlCommand("SELECT COUNT(*) FROM " + Database + "." + table, connection))
          return Convert.ToInt64(command.ExecuteScalar());
      }
    }

    private static void RunInShell(Action action)
    {
      TestHost.Run(() =>
      {
        ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
        action();
      }, configFolder => { });
    }

    private void WhenShown<T>(Action<T> drive) where T : Form
    {
      EventHandler idle = null;
      idle = (s, e) =>
      {
        T form = Application.OpenForms.OfType<T>().FirstOrDefault();
        if (form == null || !form.Visible)
          return;
        Application.Idle -= idle;
        try
        {
          drive(form);
        }
        catch (Exception ex)
        {
          driveError = ex;
        }
        finally
        {
          if (form.Visible)
            form.Close();
        }
      };
      Application.Idle += idle;
    }

    private void Invoke(string command)
    {
      driveError = null;
      ServiceManager.Commands.InvokeCommand(command, "DataGenerator");
      if (driveError != null)
        throw new TargetInvocationException(driveError);
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
      return (T)form.Controls.Find(name, true).Single();
    }

    private static void Click(Form form, string name)
    {
      Button button = Find<Button>(form, name);
      Assert.True(button.Enabled, name + " is disabled: " + Find<Label>(form, "errorLabel").Text);
      button.PerformClick();
    }

    private DgDocument NewProject(params string[] tables)
    {
      List<string> databases = null, listed = null;
      WhenShown<PropertiesWizard>(wizard =>
      {
        Find<TextBox>(wizard, "connectionStringEdit").Text = connectionString;
        Click(wizard, "nextButton");
        ListBox databaseList = Find<ListBox>(wizard, "databaseList");
        databases = databaseList.Items.Cast<string>().ToList();
        databaseList.SelectedItem = Database;
        Click(wizard, "nextButton");
        CheckedListBox tableList = Find<CheckedListBox>(wizard, "tableList");
        listed = tableList.Items.Cast<string>().ToList();
        foreach (string table in tables)
          tableList.SetItemChecked(tableList.Items.IndexOf(table), true);
        Click(wizard, "finishButton");
      });
      Invoke("DataGenerator");
      Assert.Contains(Database, databases);
      Assert.DoesNotContain("information_schema", databases);
      Assert.Equal(new[] { "customers", "notes", "orders" }, listed.OrderBy(t => t));
      return Assert.IsType<DgDocument>(ServiceManager.Documents.FindDocument("DataGeneration1.dgen"));
    }

    private void Populate(int rows, bool deleteFirst, string scriptFile)
    {
      string error = null;
      WhenShown<DataPopulationWizard>(wizard =>
      {
        if (scriptFile != null)
        {
          Find<RadioButton>(wizard, "scriptRadio").Checked = true;
          Find<TextBox>(wizard, "scriptFileEdit").Text = scriptFile;
        }
        Click(wizard, "nextButton");
        Find<NumericUpDown>(wizard, "rowsCountEdit").Value = rows;
        Find<CheckBox>(wizard, "deleteDataCheck").Checked = deleteFirst;
        Click(wizard, "nextButton");
        Assert.Same(wizard.Options, Find<PropertyGrid>(wizard, "optionsGrid").SelectedObject);
        Click(wizard, "finishButton");
        error = Find<Label>(wizard, "errorLabel").Text;
      });
      Invoke("PopulateData");
      Assert.Equal(string.Empty, error);
    }

    [Fact]
    public void TheProjectWizardCreatesADgDocumentWithTheChosenTablesAndTheirGenerators()
    {
      DgDocument document = null;
      Control view = null;
      RunInShell(() =>
      {
        document = NewProject("customers", "orders");
        view = (Control)document.GetService(typeof(Control));
      });

      Assert.Equal(connectionString, document.ConnectionString);
      Assert.Equal(Database, document.Settings.DatabaseName);
      Assert.Equal(new[] { "customers", "orders" }, document.Tables.Select(t => t.Name).OrderBy(t => t));
      Assert.Equal(new[] { "code", "id", "name" }, document.Tables.Single(t => t.Name == "customers").Columns.Select(c => c.Name).OrderBy(c => c));
      Assert.All(document.Tables.SelectMany(t => t.DataGenerationColumns).Where(c => !c.IsAutoIncrement), c => Assert.NotNull(c.GeneratorInfo));
      Assert.Equal(6, ((DgDocumentView)view).Columns.Items.Count);
    }

    [Fact]
    public void AWizardProjectIsSavedWithFileSaveAndOpensAgainWithFileOpenAndFromTheRecentFiles()
    {
      string file = Path.Combine(Path.GetTempPath(), "sytator_wizard_" + Guid.NewGuid().ToString("N") + ".dgen");
      string[] recent = null, reopened = new string[2];
      try
      {
        RunInShell(() =>
        {
          NewProject("customers");
          Tests.Studio.StudioCommandsTests.AnswerFileDialog(file);
          ServiceManager.Commands.InvokeCommand("Save", "Standard");
          recent = ServiceManager.GetService<IRecentFilesService>().RecentFiles;
          for (int i = 0; i < 2; i++)
          {
            ServiceManager.Commands.InvokeCommand("CloseAllDocuments", "Standard");
            if (i == 0)
            {
              Tests.Studio.StudioCommandsTests.AnswerFileDialog(file);
              ServiceManager.Commands.InvokeCommand("Open", "Standard");
            }
            else
            {
              ToolStripSplitButton open = Devart.Shell.Studio.StudioShell.Current.MainForm.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripSplitButton>()).Single(b => b.Text == "&Open...");
              open.ShowDropDown();
              open.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == file).PerformClick();
            }
            DgDocument document = (DgDocument)ServiceManager.Documents.Single();
            reopened[i] = document.Tables.Single().Name + "@" + document.Settings.DatabaseName + "@" + Devart.Shell.Studio.StudioShell.Current.MainForm.ActiveMdiChild.Text;
          }
        });
      }
      finally
      {
        File.Delete(file);
      }

      Assert.Equal(file, recent.First());
      Assert.All(reopened, r => Assert.Equal("customers@" + Database + "@" + Path.GetFileName(file), r));
    }

    [Fact]
    public void ThePopulationWizardInsertsTheRowsIntoTheChosenTables()
    {
      Execute("INSERT INTO " + Database + ".customers (name, code) VALUES ('x', 'old')");
      RunInShell(() =>
      {
        NewProject("customers", "orders");
        Populate(25, true, null);
      });

      Assert.Equal(25, Count("customers"));
      Assert.Equal(25, Count("orders"));
      Assert.Equal(0, Count("notes"));
    }

    [Fact]
    public void APopulatedProjectOpenedFromItsFileDrawsTheChildKeysFromTheParentRows()
    {
      string file = Path.Combine(Path.GetTempPath(), "sytator_opened_" + Guid.NewGuid().ToString("N") + ".dgen");
      try
      {
        RunInShell(() =>
        {
          NewProject("customers", "orders");
          Tests.Studio.StudioCommandsTests.AnswerFileDialog(file);
          ServiceManager.Commands.InvokeCommand("Save", "Standard");
          ServiceManager.Commands.InvokeCommand("CloseAllDocuments", "Standard");
          Tests.Studio.StudioCommandsTests.AnswerFileDialog(file);
          ServiceManager.Commands.InvokeCommand("Open", "Standard");
          Populate(5, false, null);
        });
      }
      finally
      {
        File.Delete(file);
      }

      HashSet<int> ids = new HashSet<int>(Query("SELECT id FROM " + Database + ".customers").Select(c => Convert.ToInt32(c[0])));
      Assert.Equal(5, ids.Count);
      Assert.All(Query("SELECT customer_id FROM " + Database + ".orders"), o => Assert.Contains(Convert.ToInt32(o[0]), ids));
      Assert.Equal(5, Count("orders"));
    }

    [Fact]
    public void ThePopulationWizardWritesTheScriptWithTheSyncOptionsAppliedAndLeavesTheTablesAlone()
    {
      RunInShell(() =>
      {
        NewProject("customers");
        IOptionGroup group = ServiceManager.Options.StartEditGroup("MySqlDataGenerationSync");
        group.SetValue("UseCommitMode", true);
        group.SetValue("CommitPageLength", 5);
        ServiceManager.Options.FinishEditGroup("MySqlDataGenerationSync", true);
        Populate(12, false, script);
      });

      string text = File.ReadAllText(script);
      Assert.Contains("INSERT INTO `" + Database + "`.`customers`", text);
      Assert.Contains("COMMIT;", text);
      Assert.Equal(0, Count("customers"));
    }
  }
}
