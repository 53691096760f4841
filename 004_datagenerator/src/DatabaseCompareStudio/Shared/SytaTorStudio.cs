/*
 * Provides the shared studio shell, which registers the common features, standard command bars,
 * trial UI and NewObject commands. On first idle it reads the StartupAction option and may show
 * the start page. It then posts AfterIdle, which either opens files given to the shell or runs
 * that action. On start, a CommandFilter is added to the command service. It begins enabled and
 * then follows license events, staying enabled only while unlicensed. Derived shells override
 * LoadLastProject, ComparisonCategory and IsCommandAvailable to change startup and registration.
 */
#region Usings

using System;
using System.Threading;
using bo;
using Commands;
using Devart.SytaTor;
using Devart.SytaTor.Events;
using Devart.SytaTor.Trial;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Core.Events;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;

#endregion

namespace u
{
  internal class SytaTorShell : StudioShell
  {
    #region Fields

    /// <summary>
    /// Assigned in InitCommandFilter before the license subscription is made, so OnLicenseChanged
    /// always finds it set.
    /// </summary>
    private CommandFilter _ignoreCommandTarget;

    #endregion

    #region Constructors

    public SytaTorShell(StudioInitParameters parameters)
      : base(parameters)
    { }

    #endregion

    #region Overrided methods

    /// <summary>
    /// Invokes RecentProject0 only when the command exists, its update returns Ok and it is
    /// enabled. The wait indicator is stopped in finally even if the invoke throws.
    /// </summary>
    protected virtual void LoadLastProject()
    {
      ServiceManager.Wait.Start();
      try
      {
        ICommandService commands = ServiceManager.Commands;
        ICommand command = commands.FindCommand("RecentProject0", "Project");
        if (command != null && ((ICommandTarget)commands).UpdateCommand(command, null) == CommandStatus.Ok && command.Enabled)
          ((ICommandTarget)commands).InvokeCommand(command, null);
      }
      finally
      {
        ServiceManager.Wait.Stop();
      }
    }

    protected override void InitializeFeatures(IFeaturesContainer container)
    {
      base.InitializeFeatures(container);

      container.AddFeature("Options");
      container.AddFeature("Output");
      container.AddFeature("ErrorList");
      container.AddFeature("WebBrowser");
      container.AddFeature("Shortcuts");
      container.AddFeature("TextEditorAdvancedFontsColors");
      container.AddFeature("FindReplace");
      container.AddFeature("RestoreDocuments");
      container.AddFeature("Notification");
      container.AddFeature("DevMenuModule");
      container.AddFeature("SqlDocumentsOptions");
      if (!WinUtils.IsWine())
        container.AddFeature("StartPage");
    }

    protected override void OnFirstIdle()
    {
      // The stored action is read first. AlwaysShowStartPageAtStartup forces StartPage, but only
      // when the StartPage feature is available.
      StartupMode action = (StartupMode)ServiceManager.Options.GetValue("Shell", "StartupAction");
      if (ServiceManager.Features.IsAvailable("StartPage"))
      {
        if (ServiceManager.Features.IsAvailable("AlwaysShowStartPageAtStartup"))
          action = StartupMode.StartPage;
        if (action == StartupMode.StartPage)
        {
          IToolWindow toolWindow = ServiceManager.Windows.FindToolWindow(ToolWindows.StartPage);
          toolWindow?.Show();
        }
      }
      // Posting defers AfterIdle to a later pass of the current synchronization context, after
      // this handler has returned; the action travels as the boxed state argument.
      SynchronizationContext.Current.Post(AfterIdle, action);
    }

    /// <summary>
    /// Category that AfterIdle uses for the DataComparison and SchemaComparison startup commands.
    /// </summary>
    protected virtual string ComparisonCategory()
    {
      return "DatabaseCompare";
    }

    public override void Attach(IShellIntegration integration)
    {
      base.Attach(integration);
      ServiceManager.Events.GetEvent<NewDefaultDocumentEvent>().Subscribe(OnNewDefaultDocument);
    }

    public override void Detach()
    {
      base.Detach();
      // Unsubscribes after the base detach. The null-conditional skips this when Events is already
      // null.
      ServiceManager.Events?.GetEvent<NewDefaultDocumentEvent>().Unsubscribe(OnNewDefaultDocument);
    }

    public override void RegisterCommands(ICommandsIntegration commandIntegration)
    {
      base.RegisterCommands(commandIntegration);

      StandardCommands.BuildStandardCommandBars(commandIntegration);

      ICommandBarService commandBars = ServiceManager.CommandBars;

      // Trial UI commands
      TrialUI.SetupUI(commandIntegration, 2010, true);
      
      if (ServiceManager.Features.IsAvailable("StartPage"))
        commandIntegration.Add("ShowStartPage", "Standard", "View", ShellSR.ViewStartPageCmdText, ShellSR.ViewStartPageCmdTooltip, 23);

      // Both the feature and IsCommandAvailable must allow NewObject. RegisterCommandHandlers uses
      // the same condition, so the commands and their handlers are added together or not at all.
      if (ServiceManager.Features.IsAvailable("NewObject") && IsCommandAvailable("NewObject", "Standard"))
      {
        commandIntegration.Add("NewObject", "Standard", "File", StudioSR.NewObjectCmdText, StudioSR.NewObjectCmdToolTip, 802, CommandBehaviour.AllowRecentList);
        commandIntegration.Add("NewObjectNew", "Standard", "File", SR.NewObjectNewCmdText, SR.NewObjectNewCmdToolTip, 802, CommandBehaviour.AllowRecentList);
        commandIntegration.Add("NewObjectPopup", "Standard", null, null, null, -1, CommandBehaviour.None);
        commandBars.AddBarControl(CommandBarControlType.NonInteractiveMenu, "NewObjectNew", "Standard",
          "CRDatabaseMenu", 120, null);
        commandBars.AddBarControl(CommandBarControlType.InteractiveMenu, "NewObject", "Standard",
          "ToolbarStandard", 530, "PopupNewObject");
        // NewObject is placed in ToolbarStandard with PopupNewObject named as its bar. The
        // PopupNewObject docking bar is created here, and NewObject is then added inside it too.
        commandBars.AddCommandBar(CommandBarType.Docking, "PopupNewObject", null, null, 0, false, "NewObjectPopup", "Standard", Guid.Empty);

        commandBars.AddBarControl(CommandBarControlType.NonInteractiveMenu, "NewObject", "Standard", "PopupNewObject", 1010);
      }
    }

    protected override void RegisterCommandHandlers()
    {
      base.RegisterCommandHandlers();

      StandardCommands.RegisterStandardHandlers(CommandTarget);

      if (ServiceManager.Features.IsAvailable("NewObject") && IsCommandAvailable("NewObject", "Standard"))
      {
        CommandTarget.RegisterCommandHandlers("NewObject", "Standard", OnNewObject, OnUpdateNewObject);
        CommandTarget.RegisterCommandHandlers("NewObjectNew", "Standard", OnNewObject, OnUpdateNewObject);
      }

      // ShowStartPage gets an execute handler but no update handler, whether or not the command
      // was added in RegisterCommands.
      CommandTarget.RegisterCommandHandlers("ShowStartPage", "Standard", StartPage_Execute, null);

      TrialUI.RegisterCommandHandlers(CommandTarget);
    }

    protected override void OnStarted()
    {
      InitCommandFilter();

      base.OnStarted();
    }

    protected virtual bool IsCommandAvailable(string commandName, string commandGroup)
    {
      // Returns true for any name not starting with NewObject, ignoring case. NewObject,
      // NewObjectNew and NewObjectPopup are allowed only when the IDE type is Standalone.
      return !commandName.StartsWith("NewObject", StringComparison.OrdinalIgnoreCase) || ServiceManager.Shell.IdeType == IdeType.Standalone;
    }

    #endregion

    #region Command Filters

    private void InitCommandFilter()
    {
      _ignoreCommandTarget = new CommandFilter(ProductInfo);
      ((IFilterCommands)ServiceManager.Commands).AddCommandsFilter(_ignoreCommandTarget);

      ServiceManager.Events.GetEvent<LicenseInfoEvent>().Subscribe(OnLicenseChanged);
      // Starts enabled, so the filter's UpdateCommand disables each command it is asked about
      // until a LicenseInfoEvent reports IsLicensed.
      _ignoreCommandTarget.Enabled = true;
    }

    private void OnLicenseChanged(LicenseInfoEventArgs licenseInfo)
    {
      // A licensed event turns the filter off; an unlicensed one turns it back on.
      _ignoreCommandTarget.Enabled = !licenseInfo.IsLicensed;
    }

    #endregion
  
    #region Command Handlers

    private static void StartPage_Execute(ICommand sender, ref CommandStatus status, object data)
    {
      IToolWindow toolWindow = ServiceManager.Windows.FindToolWindow(ToolWindows.StartPage);
      toolWindow?.Show();
    }

    private static void OnNewObject(ICommand sender, ref CommandStatus status, object data)
    {
      // With no current connection the user is asked. A yes creates one through Connectivity; a
      // no, or a creation that returns null, ends the handler with status unchanged.
      IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
      if (connection == null && ServiceManager.Messages.AskQuestion(null, StudioSR.ConnectionRequired))
        connection = Connectivity.CreateConnection(Guid.Empty, null);
      if (connection == null)
        return;

      // The dialog is resolved from the container of the connection's provider, with the
      // connection support, an empty string and null as arguments.
      IDialog newObjectForm = ServiceManager.GetContainer(connection.Provider).Resolve<IDialog>("NewObjectForm", new object[] { connection.ConnectionSupport, String.Empty, null });
      try
      {
        newObjectForm.ShowDialog(ServiceManager.Windows.DialogOwner);
      }
      catch (Exception e)
      {
        // Dialog errors go to the shell's exception handler instead of propagating. The dialog is
        // disposed either way, and status is still set to Ok afterwards.
        ServiceManager.HandleException(newObjectForm, e);
      }
      finally
      {
        newObjectForm.TryDispose();
      }

      status = CommandStatus.Ok;
    }

    private static void OnUpdateNewObject(ICommand sender, ref CommandStatus status, object data)
    {
      // Always visible and enabled; whether the command exists is decided at registration.
      sender.Visible = true;
      sender.Enabled = true;
      status = CommandStatus.Ok;
    }

    private static void OnNewDefaultDocument(object data)
    {
      StandardCommands.CreateSqlDocument("Code");
    }

    private void AfterIdle(object data)
    {
      StartupMode action = (StartupMode)data;

      // Files given to the shell take priority over the startup action: each is opened in order,
      // and the action becomes None.
      if ((FilesToOpen != null) && (FilesToOpen.Count > 0))
      {
        action = StartupMode.None;

        foreach (string file in FilesToOpen)
        {
          OpenFile(file);
        }
      }
      else
      {
        bool done = false;
        // The loop exists only to retry with the default. A value the switch does not handle is
        // replaced by the option's default, written back, and run on the next pass. If the default
        // is itself unhandled, the next pass finds the action equal to it and stops. For example,
        // a stored StartPage value is unhandled here; if the default is also StartPage, nothing
        // more runs, since OnFirstIdle already dealt with the start page.
        while (!done)
        {
          done = true;
          switch (action)
          {
            case StartupMode.None:
              break;
            case StartupMode.LastProject:
              // Runs only when the projects module is registered; derived shells decide what
              // LoadLastProject opens.
              if (ServiceManager.Modules.IsModuleRegistered(CommonModules.ProjectsGuid))
                LoadLastProject();
              break;
            case StartupMode.NewSql:
              ServiceManager.Wait.Start();
              try
              {
                ServiceManager.Commands.InvokeCommand("NewSql", "Standard");
              }
              finally
              {
                ServiceManager.Wait.Stop();
              }
              break;
            case StartupMode.NewQuery:
              ServiceManager.Wait.Start();
              try
              {
                ServiceManager.Commands.InvokeCommand("NewQuery", "Standard");
              }
              finally
              {
                ServiceManager.Wait.Stop();
              }
              break;
            case StartupMode.NewDataCompare:
              ServiceManager.Wait.Start();
              try
              {
                ServiceManager.Commands.InvokeCommand("DataComparison", ComparisonCategory());
              }
              finally
              {
                ServiceManager.Wait.Stop();
              }
              break;
            case StartupMode.NewSchemaCompare:
              ServiceManager.Wait.Start();
              try
              {
                ServiceManager.Commands.InvokeCommand("SchemaComparison", ComparisonCategory());
              }
              finally
              {
                ServiceManager.Wait.Stop();
              }
              break;
            default:
              StartupMode defaultAction = (StartupMode)ServiceManager.Options.GetDefaultValue("Shell", "StartupAction");
              if (action != defaultAction)
              {
                action = defaultAction;
                ServiceManager.Options.SetValue("Shell", "StartupAction", action);
                done = false;
              }
              break;
          }
        }
      }

      IAnalyticsService service = ServiceManager.GetService<IAnalyticsService>();
      Devart.SytaTor.Events.Shell.AfterFirstIdle(this);
    }

    #endregion

    #region Nested types

    /// <summary>
    /// While Enabled, InvokeCommand answers Ok and UpdateCommand disables the command. While
    /// disabled, both return Processed and leave the command untouched.
    /// </summary>
    private class CommandFilter : ICommandTarget
    {
      private IProductInfo _productInfo;
      private bool _enabled = false;

      public CommandFilter(IProductInfo productInfo)
      {
        _productInfo = productInfo;
      }

      public bool Enabled
      {
        get { return _enabled; }
        internal set { _enabled = value; }
      }

      public CommandStatus InvokeCommand(ICommand command, object args)
      {
        return Enabled ? CommandStatus.Ok : CommandStatus.Processed;
      }

      public CommandStatus UpdateCommand(ICommand command, object args)
      {
        if (!Enabled) return CommandStatus.Processed;

        command.Enabled = false;
        return CommandStatus.Ok;
      }
    }

    #endregion
  }
}
