using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Devart.Shell.Common;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor;
using QWhale.Editor;

namespace Devart.Shell.Studio
{
  internal static class StudioCommands
  {
    private const string Group = "Standard";

    public static void RegisterCommands(ICommandsIntegration commandIntegration, CommandBarService commandBars)
    {
      commandIntegration.Add("Open", Group, "File", "&Open...", "Open File", -1);
      commandIntegration.Add("Save", Group, "File", "&Save", "Save", -1);
      commandIntegration.Add("SaveAll", Group, "File", "Save A&ll", "Save All", -1);
      commandIntegration.Add("NewSqlTool", Group, "File", StudioSR.NewSqlEditorCmdText2, StudioSR.NewSqlEditorCmdToolTip, 800);
      commandIntegration.Add("Cut", Group, "Edit", "Cu&t", "Cut", -1);
      commandIntegration.Add("Copy", Group, "Edit", "&Copy", "Copy", -1);
      commandIntegration.Add("Paste", Group, "Edit", "&Paste", "Paste", -1);
      commandIntegration.Add("Undo", Group, "Edit", "&Undo", "Undo", -1);
      commandIntegration.Add("Redo", Group, "Edit", "&Redo", "Redo", -1);
      commandIntegration.Add("ShowContents", Group, "Help", "&Contents", "Help Contents", -1);
      commandIntegration.Add("Feedback", Group, "Help", "Send &Feedback...", "Send Feedback", -1);
      commandIntegration.Add("SuggestFeature", Group, "Help", "Suggest a F&eature...", "Suggest a Feature", -1);
      commandIntegration.Add("CheckUpdates", "CheckUpdate", "Help", "Check for &Updates", "Check for Updates", -1);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Open", Group, "CRFileMenu", 200, null, CommandBarItemFlags.BeginGroup);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Save", Group, "CRFileMenu", 300, null, CommandBarItemFlags.BeginGroup);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "SaveAll", Group, "CRFileMenu", 310);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Undo", Group, "CREditMenu", 100);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Redo", Group, "CREditMenu", 110);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Cut", Group, "CREditMenu", 200, null, CommandBarItemFlags.BeginGroup);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Copy", Group, "CREditMenu", 210);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Paste", Group, "CREditMenu", 220);
      commandIntegration.Add("NewConnectionNew", "SytaTor", "Database", "&New Connection...", "New Connection", -1);
      if (ServiceManager.Features.IsAvailable("ConnectionManager"))
        commandIntegration.Add("ConnectionManager", "SytaTor", "Database", "Connection &Manager...", "Connection Manager", -1);
      commandBars.PopupItems["PopupRecentFiles"] = () => ServiceManager.GetService<IRecentFilesService>().RecentFiles
        .Select(file => (ToolStripItem)new ToolStripMenuItem(file, null, (s, e) => StudioShell.Current.OpenFile(file)));
    }

    public static void RegisterCommandHandlers(ICommandHandlerRegistrator target)
    {
      target.RegisterCommandHandlers("Open", Group, (ICommand command, ref CommandStatus status, object data) => Open(), null);
      target.RegisterCommandHandlers("Save", Group, (ICommand command, ref CommandStatus status, object data) => Save(ActiveDocument), UpdateSave);
      target.RegisterCommandHandlers("SaveAll", Group, (ICommand command, ref CommandStatus status, object data) => SaveAll(), UpdateSaveAll);
      target.RegisterCommandHandlers("NewSqlTool", Group, (ICommand command, ref CommandStatus status, object data) => ServiceManager.Commands.InvokeCommand("NewSql", Group), null);
      foreach (string edit in new[] { "Cut", "Copy", "Paste", "Undo", "Redo" })
        target.RegisterCommandHandlers(edit, Group, InvokeEdit, UpdateEdit);
      target.RegisterCommandHandlers("ShowContents", Group, (ICommand command, ref CommandStatus status, object data) =>
        new e2CSFfMu7R02eIa5jH.HelpUrlCommand(ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.HelpNamespace), ".html").Execute(null), null);
      target.RegisterCommandHandlers("Feedback", Group, (ICommand command, ref CommandStatus status, object data) =>
        new OpenUrlCommand(ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.FeedbackLink), "Feedback").Execute(null), null);
      target.RegisterCommandHandlers("SuggestFeature", Group, (ICommand command, ref CommandStatus status, object data) =>
        new OpenUrlCommand(ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.SuggestFeatureLink), "SuggestFeature").Execute(null), null);
      target.RegisterCommandHandlers("NewConnectionNew", "SytaTor", (ICommand command, ref CommandStatus status, object data) => EditConnection(new StudioConnection(), ServiceManager.Windows.DialogOwner), null);
      target.RegisterCommandHandlers("ConnectionManager", "SytaTor", (ICommand command, ref CommandStatus status, object data) =>
      {
        using (ConnectionManagerDialog dialog = new ConnectionManagerDialog())
          dialog.ShowDialog(ServiceManager.Windows.DialogOwner);
      }, null);
      target.RegisterCommandHandlers("CheckUpdates", "CheckUpdate", (ICommand command, ref CommandStatus status, object data) => CheckUpdates(false), null);
    }

    #region File

    private static IDocument ActiveDocument
    {
      get { return (ServiceManager.Windows.ActiveWindow as IDocumentWindow)?.Document; }
    }

    private static MethodInfo SaveMethod(IDocument document)
    {
      return document?.GetType().GetMethod("Save", new[] { typeof(string) });
    }

    private static void Open()
    {
      Encoding encoding;
      ServiceManager.UIShell.OpenFilesViaOpenDialog(ServiceManager.Windows.DialogOwner, out encoding, ((DocumentService)ServiceManager.Documents).Filter);
    }

    private static bool Save(IDocument document)
    {
      string fileName = document.Moniker;
      if (!Path.IsPathRooted(fileName))
      {
        using (SaveFileDialog dialog = new SaveFileDialog { FileName = document.Name, Filter = ((DocumentService)ServiceManager.Documents).Filter })
        {
          if (dialog.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
            return false;
          fileName = dialog.FileName;
        }
      }
      SaveMethod(document).Invoke(document, new object[] { fileName });
      ServiceManager.GetService<IRecentFilesService>().Add(fileName);
      foreach (IDocumentWindow window in ((WindowService)ServiceManager.Windows).DocumentWindows.Where(w => w.Document == document))
        window.Caption = Path.GetFileName(fileName);
      return true;
    }

    private static void SaveAll()
    {
      foreach (IDocument document in ServiceManager.Documents.Where(d => SaveMethod(d) != null).ToList())
        if (!Save(document))
          return;
    }

    private static void UpdateSave(ICommand command, ref CommandStatus status, object data)
    {
      command.Enabled = SaveMethod(ActiveDocument) != null;
      status = CommandStatus.Ok;
    }

    private static void UpdateSaveAll(ICommand command, ref CommandStatus status, object data)
    {
      command.Enabled = ServiceManager.Documents.Any(d => SaveMethod(d) != null);
      status = CommandStatus.Ok;
    }

    #endregion

    #region Connections

    public static bool EditConnection(StudioConnection connection, IWin32Window owner)
    {
      using (ConnectionDialog dialog = new ConnectionDialog(connection))
      {
        if (dialog.ShowDialog(owner) != DialogResult.OK)
          return false;
      }
      if (!DataConnectionUtils.Connections.Contains(connection))
        DataConnectionUtils.Connections.Add(connection);
      SaveConnections();
      return true;
    }

    public static void SaveConnections()
    {
      StudioConnection.Save(Path.Combine(StudioShell.Current.ConfigFolder, "Connections.xml"));
    }

    #endregion

    #region Edit

    private static TextBoxBase EditTarget
    {
      get
      {
        Form form = Form.ActiveForm ?? ServiceManager.Windows.DialogOwner as Form;
        Control control = form != null && form.IsMdiContainer ? form.ActiveMdiChild : form;
        while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
          control = ((ContainerControl)control).ActiveControl;
        return control as TextBoxBase;
      }
    }

    private static void UpdateEdit(ICommand command, ref CommandStatus status, object data)
    {
      TextBoxBase target = EditTarget;
      SyntaxEdit editor = target as SyntaxEdit;
      status = CommandStatus.Ok;
      if (target == null)
      {
        command.Enabled = false;
        return;
      }
      switch (command.Name)
      {
        case "Cut":
          command.Enabled = !target.ReadOnly && target.SelectionLength > 0;
          break;
        case "Copy":
          command.Enabled = target.SelectionLength > 0;
          break;
        case "Paste":
          command.Enabled = !target.ReadOnly;
          break;
        case "Undo":
          command.Enabled = !target.ReadOnly && (editor != null ? editor.Source.UndoList.Count > 0 : target.CanUndo);
          break;
        default:
          command.Enabled = !target.ReadOnly && (editor != null ? editor.Source.RedoList.Count > 0 : target is RichTextBox && ((RichTextBox)target).CanRedo);
          break;
      }
    }

    private static void InvokeEdit(ICommand command, ref CommandStatus status, object data)
    {
      TextBoxBase target = EditTarget;
      SyntaxEdit editor = target as SyntaxEdit;
      switch (command.Name)
      {
        case "Cut":
          target.Cut();
          break;
        case "Copy":
          target.Copy();
          break;
        case "Paste":
          target.Paste();
          break;
        case "Undo":
          if (editor != null)
            editor.Undo();
          else
            target.Undo();
          break;
        default:
          if (editor != null)
            editor.Redo();
          else
            ((RichTextBox)target).Redo();
          break;
      }
      status = CommandStatus.Ok;
    }

    #endregion

    #region Help

    public static void CheckUpdates(bool onStartup)
    {
      string address = Environment.GetEnvironmentVariable("SYTATOR_UPDATE_URL") ?? ConfigurationManager.AppSettings["UpdateUrl"] ?? "http://localhost:8734/updates/";
      Version latest;
      try
      {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
        request.Timeout = 10000;
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
          latest = Version.Parse(reader.ReadToEnd().Trim());
      }
      catch (Exception e) when (e is WebException || e is IOException || e is FormatException || e is ArgumentException || e is OverflowException)
      {
        if (!onStartup)
          ServiceManager.Messages.ShowWarning(ServiceManager.Windows.DialogOwner, "The check for updates could not be made: {0}", e.Message);
        return;
      }
      Version current = ServiceManager.Shell.ProductInfo.Version;
      if (latest > current)
        ServiceManager.Messages.ShowInformation(ServiceManager.Windows.DialogOwner, "A newer version {0} is available (this is {1}).", latest, current);
      else if (!onStartup)
        ServiceManager.Messages.ShowInformation(ServiceManager.Windows.DialogOwner, "You are using the latest version {0}.", current);
    }

    #endregion
  }
}
