using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor.Studio;
using ed;
using Xunit;

namespace Tests.Studio
{
  public class StudioShellTests
  {
    private static string[] ItemTexts(ToolStripItemCollection items)
    {
      return items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
    }

    [Fact]
    public void StartRefusesWithoutLicence()
    {
      TypeInitializationException error = Assert.Throws<TypeInitializationException>(() => RuntimeHelpers.RunClassConstructor(typeof(Startup).TypeHandle));
      Assert.IsType<LicenseException>(error.InnerException);
      using (DataGeneratorShell shell = new DataGeneratorShell(TestHost.CreateParameters()))
        Assert.Throws<OperationCanceledException>(() => shell.Start());
      ServiceManager.SyncInvoke = null;
    }

    [Fact]
    public void BehindTheCheckTheShellRunsWithItsFeaturesMenusAndLicensedCommands()
    {
      string[] menus = null, newMenu = null, helpMenu = null, toolbar = null;
      bool[] features = null;
      bool disabledUnlicensed = false, enabledLicensed = false, wizardShown = false;
      string[] documents = null;
      TestHost.Run(() =>
      {
        MainForm form = StudioShell.Current.MainForm;
        menus = ItemTexts(form.MainMenu.Items);
        ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenu.Items[0];
        newMenu = ItemTexts(file.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "&New").DropDownItems);
        helpMenu = ItemTexts(((ToolStripMenuItem)form.MainMenu.Items[menus.Length - 1]).DropDownItems);
        toolbar = ItemTexts(form.Controls.OfType<ToolStrip>().First(t => t.Name == "ToolbarStandard").Items);
        features = new[] { "Options", "StartPage", "DataGenerator", "DataGeneratorCmd", "DefaultDocumentExtensions", "LanguageService", "SqlComplete" }
          .Select(f => ServiceManager.Features.IsAvailable(f)).ToArray();

        ICommand newSql = ServiceManager.Commands.FindCommand("NewSql", "Standard");
        ((ICommandTarget)ServiceManager.Commands).UpdateCommand(newSql, null);
        disabledUnlicensed = !newSql.Enabled;
        ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
        ((ICommandTarget)ServiceManager.Commands).UpdateCommand(newSql, null);
        enabledLicensed = newSql.Enabled;

        ServiceManager.Commands.InvokeCommand("NewSql", "Standard");
        EventHandler cancel = null;
        cancel = (s2, e2) =>
        {
          Form wizard = Application.OpenForms.OfType<Devart.SytaTor.DataGeneration.Views.PropertiesWizard>().FirstOrDefault();
          if (wizard == null || !wizard.Visible)
            return;
          Application.Idle -= cancel;
          wizardShown = true;
          wizard.Close();
        };
        Application.Idle += cancel;
        ServiceManager.Commands.InvokeCommand("DataGenerator", "DataGenerator");
        documents = ServiceManager.Documents.Select(d => d.Name).ToArray();
      });

      Assert.Equal(new[] { "&File", "&Edit", "&View", "&Database", "&Tools", "&Window", "&Help" }, menus);
      Assert.Contains("Data &Generation...", newMenu);
      Assert.Contains("&Activate Product...", helpMenu);
      Assert.Contains("&SQL", toolbar);
      Assert.Contains("Check for &Updates", helpMenu);
      Assert.Contains("&Open...", toolbar);
      Assert.All(features, Assert.True);
      Assert.True(disabledUnlicensed);
      Assert.True(enabledLicensed);
      Assert.True(wizardShown);
      Assert.Equal(new[] { "SQL1.sql" }, documents);
    }

    [Fact]
    public void UnknownCommandLineVerbFails()
    {
      using (DataGeneratorShell shell = new DataGeneratorShell(TestHost.CreateParameters()))
        Assert.Equal(1, shell.Run(new[] { "/nosuchverb" }));
      ServiceManager.SyncInvoke = null;
    }
  }
}
