using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Integration.Interfaces;

namespace ch
{
  internal static class DataGeneratorCommands
  {
    private const string Group = "DataGenerator";

    public static void RegisterCommands(ICommandsIntegration commandIntegration)
    {
      commandIntegration.Add("DataGenerator", Group, "File", "Data &Generation...", "New Data Generation", 1001, CommandBehaviour.AllowRecentList);
      commandIntegration.Add("CloseAllDocuments", "Standard", "Window", "C&lose All Documents", "Close All Documents", -1);
    }

    public static void RegisterObjectsMenuCommands()
    {
      ServiceManager.CommandBars.AddBarControl(CommandBarControlType.MenuItem, "DataGenerator", Group, "CRDatabaseMenu", 100);
    }

    public static void RegisterToolsMenuCommands()
    {
      ServiceManager.CommandBars.AddBarControl(CommandBarControlType.MenuItem, "DataGenerator", Group, "CRToolsMenu", 100);
    }

    public static void RegisterWindowMenuCommands()
    {
      ServiceManager.CommandBars.AddBarControl(CommandBarControlType.MenuItem, "CloseAllDocuments", "Standard", "CRWindowMenu", 100);
    }

    public static void RegisterToolBarsCommands()
    {
      ServiceManager.CommandBars.AddCommandBar(CommandBarType.Toolbar, "ToolbarDataGenerator", "Data Generator", null, 20, true);
      ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, "DataGenerator", Group, "ToolbarDataGenerator", 100);
    }

    public static void RegisterCommandHandlers(ICommandHandlerRegistrator commandTarget)
    {
      commandTarget.RegisterCommandHandlers("DataGenerator", Group, NewDataGeneration, UpdateDataGeneration);
      commandTarget.RegisterCommandHandlers("CloseAllDocuments", "Standard", CloseAllDocuments, null);
    }

    private static void NewDataGeneration(ICommand command, ref CommandStatus status, object data)
    {
      string moniker = Enumerable.Range(1, int.MaxValue).Select(i => string.Format(CultureInfo.InvariantCulture, "DataGeneration{0}.dgen", i))
        .First(m => ServiceManager.Documents.FindDocument(m) == null);
      IDocument document = ServiceManager.Documents.CreateDocument(moniker, new DocumentData());
      if (document != null)
        ServiceManager.Windows.CreateDocumentWindow(document);
      status = CommandStatus.Ok;
    }

    private static void UpdateDataGeneration(ICommand command, ref CommandStatus status, object data)
    {
      command.Visible = command.Enabled = ServiceManager.Features.IsAvailable("DataGenerator");
      status = CommandStatus.Ok;
    }

    private static void CloseAllDocuments(ICommand command, ref CommandStatus status, object data)
    {
      Form mainForm = ServiceManager.Windows.DialogOwner as Form;
      if (mainForm != null)
        foreach (Form child in mainForm.MdiChildren)
          child.Close();
      status = CommandStatus.Ok;
    }
  }
}
