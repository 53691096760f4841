using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor.DataGeneration;
using Xunit;

namespace Tests.Studio
{
  public class StudioCommandsTests
  {
    internal const string Dgen =
      "<DocSerializeModel Version=\"7\"><Settings><ConnectionString>Host=127.0.0.1</ConnectionString><DatabaseName>shop</DatabaseName></Settings>" +
      "<Tables><Table Name=\"customers\" FullName=\"shop.customers\"><Column Name=\"id\"><DataType Name=\"int\" Length=\"0\" /></Column></Table></Tables></DocSerializeModel>";

    internal static void Licensed()
    {
      ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
    }

    private static IEnumerable<T> All<T>(Control control) where T : Control
    {
      return control.Controls.Cast<Control>().SelectMany(c => All<T>(c)).Concat(control.Controls.OfType<T>());
    }

    internal static void WhenShown(Func<Form, bool> match, Action<Form> drive)
    {
      EventHandler idle = null;
      idle = (s, e) =>
      {
        Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !(f is MainForm) && f.MdiParent == null && match(f));
        if (form == null)
          return;
        Application.Idle -= idle;
        drive(form);
      };
      Application.Idle += idle;
    }

    internal static void AnswerFileDialog(string fileName)
    {
      WhenShown(f => f.GetType().FullName.EndsWith("DialogForm"), dialog =>
      {
        // Mono's dialog opens in the folder it remembers, else the Desktop, and refuses every name while that folder is missing: go to the home folder first
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(All<Control>(dialog).First(c => c.Text == "Personal"), new object[] { EventArgs.Empty });
        All<ComboBox>(dialog).First(c => c.DropDownStyle != ComboBoxStyle.DropDownList && !c.GetType().Name.StartsWith("Dir")).Text = fileName;
        All<Button>(dialog).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
      });
    }

    private static string AnswerMessage()
    {
      string message = null;
      WhenShown(f => f.GetType().FullName.Contains("MessageBox"), box =>
      {
        message = string.Join("|", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
        box.Close();
      });
      ServiceManager.Commands.InvokeCommand("CheckUpdates", "CheckUpdate");
      return message;
    }

    private static string TempFile(string extension)
    {
      return Path.Combine(Path.GetTempPath(), "sytator_studio_" + Guid.NewGuid().ToString("N") + extension);
    }

    [Fact]
    public void SaveAllSavesEveryOpenDocumentToItsFile()
    {
      string[] files = { TempFile(".dgen"), TempFile(".dgen") };
      foreach (string file in files)
        File.WriteAllText(file, Dgen);
      try
      {
        TestHost.Run(() =>
        {
          Licensed();
          foreach (string file in files)
          {
            StudioShell.Current.OpenFile(file);
            File.Delete(file);
          }
          ServiceManager.Commands.InvokeCommand("SaveAll", "Standard");
        }, configFolder => { });
        foreach (string file in files)
          Assert.Equal("customers", XDocumentTable(file));
      }
      finally
      {
        foreach (string file in files)
          File.Delete(file);
      }
    }

    private static string XDocumentTable(string file)
    {
      return System.Xml.Linq.XDocument.Load(file).Descendants("Table").Single().Attribute("Name").Value;
    }

    [Fact]
    public void CopyPasteUndoAndRedoGoToTheActiveDocumentsEditor()
    {
      string text = null, undone = null, redone = null;
      bool copyDisabledWithoutSelection = false;
      TestHost.Run(() =>
      {
        Licensed();
        ServiceManager.Commands.InvokeCommand("NewSql", "Standard");
        TextBox editor = ((SqlDocument)((IDocumentWindow)ServiceManager.Windows.ActiveWindow).Document).Editor;
        editor.Text = "select 1";
        ((Devart.Shell.BaseEditor)editor).Source.ClearUndo();
        StudioShell.Current.MainForm.ActiveMdiChild.ActiveControl = editor;
        ICommand copy = ServiceManager.Commands.FindCommand("Copy", "Standard");
        editor.Select(8, 0);
        ((ICommandTarget)ServiceManager.Commands).UpdateCommand(copy, null);
        copyDisabledWithoutSelection = !copy.Enabled;
        editor.SelectAll();
        ServiceManager.Commands.InvokeCommand("Copy", "Standard");
        editor.Select(8, 0);
        ServiceManager.Commands.InvokeCommand("Paste", "Standard");
        text = editor.Text;
        ServiceManager.Commands.InvokeCommand("Undo", "Standard");
        undone = editor.Text;
        ServiceManager.Commands.InvokeCommand("Redo", "Standard");
        redone = editor.Text;
      });

      Assert.True(copyDisabledWithoutSelection);
      Assert.Equal("select 1select 1", text);
      Assert.Equal("select 1", undone);
      Assert.Equal(text, redone);
    }

    [Fact]
    public void FeedbackHandsTheProductsFeedbackLinkToTheSystem()
    {
      string folder = Path.Combine(Path.GetTempPath(), "sytator_studio_" + Guid.NewGuid().ToString("N"));
      string opened = Path.Combine(folder, "opened.txt");
      string link = new bs.ProductInfoProvider().GetString(ProductInfoString.FeedbackLink);
      string program = Path.Combine(folder, (link + "?utm_content=Feedback").Replace("://", ":/"));
      Directory.CreateDirectory(Path.GetDirectoryName(program));
      File.WriteAllText(program, "#!/bin/sh\necho \"$0\" > " + opened + "\n");
      System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();
      string path = Environment.GetEnvironmentVariable("PATH");
      Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
      try
      {
        TestHost.Run(() =>
        {
          Licensed();
          ServiceManager.Commands.InvokeCommand("Feedback", "Standard");
        });
        for (int i = 0; i < 50 && !File.Exists(opened); i++)
          Thread.Sleep(100);
        Assert.StartsWith("http://www.devart.example/data-generator/feedback.html", link);
        Assert.True(File.Exists(opened));
      }
      finally
      {
        Environment.SetEnvironmentVariable("PATH", path);
        Directory.Delete(folder, true);
      }
    }

    [Fact]
    public void CheckForUpdatesSaysWhetherTheUpdateAddressServesANewerVersion()
    {
      int port = 18700 + new Random().Next(1000);
      string address = "http://localhost:" + port + "/updates/";
      string served = "0.0";
      string newer = null, same = null, none = null;
      Environment.SetEnvironmentVariable("SYTATOR_UPDATE_URL", address);
      HttpListener listener = new HttpListener();
      listener.Prefixes.Add(address);
      listener.Start();
      Thread server = new Thread(() =>
      {
        try
        {
          while (true)
          {
            HttpListenerContext context = listener.GetContext();
            byte[] body = System.Text.Encoding.ASCII.GetBytes(served);
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
          }
        }
        catch (HttpListenerException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
      }) { IsBackground = true };
      server.Start();
      try
      {
        TestHost.Run(() =>
        {
          Licensed();
          Version current = ServiceManager.Shell.ProductInfo.Version;
          served = new Version(current.Major + 1, 0).ToString();
          newer = AnswerMessage();
          served = current.ToString();
          same = AnswerMessage();
          listener.Stop();
          none = AnswerMessage();
        });
      }
      finally
      {
        Environment.SetEnvironmentVariable("SYTATOR_UPDATE_URL", null);
        listener.Close();
      }

      Assert.Contains("A newer version", newer);
      Assert.Contains("latest version", same);
      Assert.Contains("could not be made", none);
    }

    [Fact]
    public void AConnectionAddedInNewConnectionIsOfferedByTheProjectWizardAndSurvivesARestart()
    {
      string application = "SytaTorTest" + Guid.NewGuid().ToString("N");
      string name = "shop " + Guid.NewGuid().ToString("N");
      string[] offered = null, afterRestart = null, afterDelete = null;
      string taken = null, configFolder = null, saved = null, restored = null;
      try
      {
        TestHost.Run(() =>
        {
          Licensed();
          WhenShown(f => f is ConnectionDialog, dialog =>
          {
            dialog.Controls.Find("nameEdit", true).Single().Text = name;
            dialog.Controls.Find("connectionStringEdit", true).Single().Text = "Host=localhost;Database=shop;Password=s3cret";
            ((Button)dialog.Controls.Find("okButton", true).Single()).PerformClick();
          });
          ServiceManager.Commands.InvokeCommand("NewConnectionNew", "SytaTor");
          WhenShown(f => f is Devart.SytaTor.DataGeneration.Views.PropertiesWizard, wizard =>
          {
            ComboBox connections = (ComboBox)wizard.Controls.Find("connectionList", true).Single();
            offered = connections.Items.Cast<object>().Select(c => c.ToString()).ToArray();
            connections.SelectedIndex = 0;
            taken = wizard.Controls.Find("connectionStringEdit", true).Single().Text;
            wizard.Close();
          });
          ServiceManager.Commands.InvokeCommand("DataGenerator", "DataGenerator");
          configFolder = StudioShell.Current.ConfigFolder;
          saved = File.ReadAllText(Path.Combine(configFolder, "Connections.xml"));
        }, applicationName: application);
        TestHost.Run(() =>
        {
          Licensed();
          WhenShown(f => f is ConnectionManagerDialog, manager =>
          {
            ListBox connections = (ListBox)manager.Controls.Find("connectionList", true).Single();
            afterRestart = connections.Items.Cast<object>().Select(c => c.ToString()).ToArray();
            restored = ((StudioConnection)connections.Items[0]).ConnectionString;
            connections.SelectedIndex = 0;
            ((Button)manager.Controls.Find("deleteButton", true).Single()).PerformClick();
            afterDelete = connections.Items.Cast<object>().Select(c => c.ToString()).ToArray();
            manager.Close();
          });
          ServiceManager.Commands.InvokeCommand("ConnectionManager", "SytaTor");
        }, folder => { }, applicationName: application);
      }
      finally
      {
        if (configFolder != null && Directory.Exists(configFolder))
          Directory.Delete(configFolder, true);
      }

      Assert.Equal(new[] { name }, offered);
      Assert.Equal("Host=localhost;Database=shop;Password=s3cret", taken);
      Assert.DoesNotContain("s3cret", saved);
      Assert.Equal("s3cret", new System.Data.Common.DbConnectionStringBuilder { ConnectionString = restored }["Password"]);
      Assert.Equal(new[] { name }, afterRestart);
      Assert.Empty(afterDelete);
    }

    [Fact]
    public void ADgenNamedOnTheCommandLineOpensInItsWindow()
    {
      string file = "/" + TempFile(".dgen").TrimStart('/');
      File.WriteAllText(file, Dgen);
      string[] windows = null;
      IDocument document = null;
      try
      {
        TestHost.Run(() =>
        {
          windows = StudioShell.Current.MainForm.MdiChildren.Select(f => f.Text).ToArray();
          document = ServiceManager.Documents.FindDocument(file);
        }, args: new[] { file });
      }
      finally
      {
        File.Delete(file);
      }

      Assert.Equal(new[] { Path.GetFileName(file) }, windows);
      Assert.Equal("customers", Assert.IsType<DgDocument>(document).Tables.Single().Name);
    }
  }
}
