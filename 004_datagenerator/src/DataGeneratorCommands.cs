using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Views;

namespace ch
{
  internal static class DataGeneratorCommands
  {
    private const string Group = "DataGenerator";

    public static void RegisterCommands(ICommandsIntegration commandIntegration)
    {
      commandIntegration.Add("DataGenerator", Group, "File", "Data &Generation...", "New Data Generation", 1001, CommandBehaviour.AllowRecentList);
      commandIntegration.Add("PopulateData", Group, "Database", "&Populate Data...", "Populate Data", -1);
      commandIntegration.Add("CloseAllDocuments", "Standard", "Window", "C&lose All Documents", "Close All Documents", -1);
    }

    public static void RegisterObjectsMenuCommands()
    {
      ServiceManager.CommandBars.AddBarControl(CommandBarControlType.MenuItem, "DataGenerator", Group, "CRDatabaseMenu", 100);
      ServiceManager.CommandBars.AddBarControl(CommandBarControlType.MenuItem, "PopulateData", Group, "CRDatabaseMenu", 101);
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
      ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, "PopulateData", Group, "ToolbarDataGenerator", 101);
    }

    public static void RegisterCommandHandlers(ICommandHandlerRegistrator commandTarget)
    {
      commandTarget.RegisterCommandHandlers("DataGenerator", Group, NewDataGeneration, UpdateDataGeneration);
      commandTarget.RegisterCommandHandlers("PopulateData", Group, PopulateData, UpdatePopulateData);
      commandTarget.RegisterCommandHandlers("CloseAllDocuments", "Standard", CloseAllDocuments, null);
    }

    private static void NewDataGeneration(ICommand command, ref CommandStatus status, object data)
    {
      status = CommandStatus.Ok;
      DgDocument active = ActiveDgDocument;
      IDataConnection connection = active != null ? null : DataConnectionUtils.GetCurrentConnection();
      if (active == null && connection == null && !ChooseConnection(out connection))
        return;
      Guid provider = active != null ? active.Provider : connection?.Provider ?? Devart.SytaTor.Constants.MySqlProviderId;
      if (provider != Devart.SytaTor.Constants.OracleProviderId)
        provider = Devart.SytaTor.Constants.MySqlProviderId;
      IIocContainer container = ServiceManager.GetContainer(provider);
      using (PropertiesWizard wizard = provider == Devart.SytaTor.Constants.MySqlProviderId ? container.Resolve<Devart.SytaTor.DataGeneration.MySql.Views.PropertiesWizard>() : container.Resolve<PropertiesWizard>())
      {
        wizard.ViewModel.DataConnection = connection;
        if (wizard.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
          return;
        string moniker = Enumerable.Range(1, int.MaxValue).Select(i => string.Format(CultureInfo.InvariantCulture, "DataGeneration{0}.dgen", i))
          .First(m => ServiceManager.Documents.FindDocument(m) == null);
        DocumentData documentData = new DocumentData();
        documentData.SetProperty("Provider", provider);
        DgDocument document = ServiceManager.Documents.CreateDocument(moniker, documentData) as DgDocument;
        if (document == null)
          return;
        document.ConnectionString = wizard.ConnectionSupport.ConnectionString;
        document.Settings.ConnectionSupport = wizard.ConnectionSupport;
        document.Settings.DatabaseName = wizard.DatabaseName;
        foreach (DgTable table in wizard.Tables)
          document.AddTable(table);
        ServiceManager.Windows.CreateDocumentWindow(document);
      }
    }

    // With no project or SQL document active, a new project starts on a saved connection, whose provider picks the wizard;
    // the user chooses it when the saved connections are of more than one provider.
    private static bool ChooseConnection(out IDataConnection connection)
    {
      IDataConnection[] connections = DataConnectionUtils.Connections.ToArray();
      int index = connections.Select(c => c.Provider).Distinct().Count() < 2 ? 0
        : ServiceManager.Messages.ShowMessage(null, "Choose the connection of the new data generation project.", null, connections.Select(c => c.Name).Concat(new[] { "Cancel" }).ToArray(), 0, connections.Length, MessageIcon.Question);
      connection = connections.ElementAtOrDefault(index);
      return connection != null || connections.Length == 0;
    }

    private static DgDocument ActiveDgDocument
    {
      get
      {
        IDocumentWindow window = ServiceManager.Windows.ActiveWindow as IDocumentWindow;
        return window != null ? window.Document as DgDocument : null;
      }
    }

    private static void PopulateData(ICommand command, ref CommandStatus status, object data)
    {
      status = CommandStatus.Ok;
      DgDocument document = ActiveDgDocument;
      if (document == null)
        return;
      using (DataPopulationWizard wizard = document.Provider == Devart.SytaTor.Constants.MySqlProviderId ? document.Container.Resolve<Devart.SytaTor.DataGeneration.MySql.Views.DataPopulationWizard>() : document.Container.Resolve<DataPopulationWizard>(new DataPopulationWizardPresenter(document.Container)))
      {
        wizard.Document = document;
        wizard.ShowDialog(ServiceManager.Windows.DialogOwner);
      }
    }

    private static void UpdatePopulateData(ICommand command, ref CommandStatus status, object data)
    {
      command.Visible = ServiceManager.Features.IsAvailable("DataGenerator");
      command.Enabled = command.Visible && ActiveDgDocument != null && ActiveDgDocument.Tables.Count > 0;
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
