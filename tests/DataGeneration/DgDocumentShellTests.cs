using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.Studio;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Views;
using Xunit;

namespace Tests.DataGeneration
{
  public class DgDocumentShellTests
  {
    private const string Dgen =
      "<DocSerializeModel Version=\"7\"><Settings><ConnectionString>Host=127.0.0.1</ConnectionString><DatabaseName>shop</DatabaseName></Settings>" +
      "<ConnectionModel><PropertyValue Name=\"ConnectionString\">Host=127.0.0.1</PropertyValue></ConnectionModel>" +
      "<Tables><Table Name=\"customers\" FullName=\"shop.customers\"><Column Name=\"id\"><DataType Name=\"int\" Length=\"0\" /></Column>" +
      "<Column Name=\"name\"><DataType Name=\"varchar\" Length=\"50\" /></Column></Table></Tables></DocSerializeModel>";

    private static DgDocumentView ViewOf(IDocument document)
    {
      return StudioShell.Current.MainForm.MdiChildren.Where(f => f.Text == document.Name).SelectMany(f => f.Controls.OfType<DgDocumentView>()).SingleOrDefault();
    }

    [Fact]
    public void NewDataGenerationOpensTheProjectWizardAndOpenEditorOnADgenGivesADgDocumentInADocumentWindow()
    {
      string file = Path.Combine(Path.GetTempPath(), "sytator_shell_" + Guid.NewGuid().ToString("N") + ".dgen");
      File.WriteAllText(file, Dgen);
      IDocument created = null, opened = null;
      IDocumentWindow window = null;
      DgDocumentView openedView = null;
      bool wizardShown = false;
      try
      {
        TestHost.Run(() =>
        {
          ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
          EventHandler cancel = null;
          cancel = (s2, e2) =>
          {
            PropertiesWizard wizard = Application.OpenForms.OfType<PropertiesWizard>().FirstOrDefault();
            if (wizard == null || !wizard.Visible)
              return;
            Application.Idle -= cancel;
            wizardShown = true;
            ((Button)wizard.Controls.Find("cancelButton", true).Single()).PerformClick();
          };
          Application.Idle += cancel;
          ServiceManager.Commands.InvokeCommand("DataGenerator", "DataGenerator");
          created = ServiceManager.Documents.FindDocument("DataGeneration1.dgen");
          window = ServiceManager.UIShell.OpenEditor(file, Guid.Empty, new DocumentData(), true);
          opened = window != null ? window.Document : null;
          openedView = opened != null ? ViewOf(opened) : null;
        });
      }
      finally
      {
        File.Delete(file);
      }

      Assert.True(wizardShown);
      Assert.Null(created);
      DgDocument document = Assert.IsType<DgDocument>(opened);
      Assert.Equal("Host=127.0.0.1", document.ConnectionString);
      Assert.Equal("shop", document.Settings.DatabaseName);
      Assert.Equal(new[] { "id", "name" }, document.Tables.Single().Columns.Select(c => c.Name));
      Assert.NotNull(openedView);
      Assert.Equal(new[] { "customers.id", "customers.name" }, openedView.Columns.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "." + i.SubItems[1].Text));
    }
  }
}
