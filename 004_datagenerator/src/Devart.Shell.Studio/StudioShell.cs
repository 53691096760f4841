using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.Shell.Core.Dispatch;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Common.Utils;

namespace Devart.Shell.Studio
{
  public class StudioShell : IModuleBase, IShellIntegration, IDisposable
  {
    private readonly StudioInitParameters parameters;
    private readonly FeaturesService features = new FeaturesService();
    private readonly CommandBarService commandBars = new CommandBarService();
    private readonly WindowService windows = new WindowService();
    private readonly DocumentService documents = new DocumentService();
    private readonly List<IModuleBase> modules = new List<IModuleBase>();
    private readonly ModuleManager moduleManager = new ModuleManager();
    private readonly List<Guid> startModules = new List<Guid>();
    private readonly Dictionary<string, Func<IOptionPage>> optionPages = new Dictionary<string, Func<IOptionPage>>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, IDictionary<string, object>> optionPageMetadata = new Dictionary<string, IDictionary<string, object>>(StringComparer.OrdinalIgnoreCase);
    private CommandService commands;
    private OptionService options;
    private IocContainer container;
    private List<ComposablePartDefinition> exports;
    private bool firstIdle;

    public StudioShell(StudioInitParameters parameters)
    {
      this.parameters = parameters;
    }

    public static StudioShell Current { get; private set; }

    public IProductInfo ProductInfo
    {
      get { return parameters.ProductInfo; }
    }

    public IList<string> FilesToOpen { get; private set; }

    public IDictionary<string, Func<IOptionPage>> OptionPages
    {
      get { return optionPages; }
    }

    public IDictionary<string, IDictionary<string, object>> OptionPageMetadata
    {
      get { return optionPageMetadata; }
    }

    public CommandTargetHelper CommandTarget { get; private set; }

    public MainForm MainForm { get; private set; }

    public int ExitCode { get; private set; }

    public SplashForm Splash { get; private set; }

    public void Start()
    {
      ServiceManager.SyncInvoke = new WinFormsDispatcher();
      ((ILicenseInfo)ProductInfo).ValidateLicense();
      ExitCode = Run(Environment.GetCommandLineArgs().Skip(1));
    }

    internal int Run(IEnumerable<string> args)
    {
      Current = this;
      if (ServiceManager.SyncInvoke == null)
        ServiceManager.SyncInvoke = new WinFormsDispatcher();
      ServiceManager.HandleExceptionDelegate = (sender, ex) => ServiceManager.Messages?.ShowError(ServiceManager.Windows?.DialogOwner, ex);
      CommandTarget = new CommandTargetHelper();
      commands = new CommandService(CommandTarget);
      RegisterServices();
      StudioConnection.Load(Path.Combine(ConfigFolder, "Connections.xml"));
      InitializeFeatures(features);
      exports = FindExports();
      RegisterExports(exports);
      RegisterCommands(commands);
      RegisterCommandHandlers();
      Attach(this);
      foreach (Guid id in startModules)
        moduleManager.LoadModule(id);
      FilesToOpen = args.Where(a => File.Exists(a) && !IsVerb(a)).ToList();
      StudioCommandLine commandLine = new StudioCommandLine(args.Where(a => !FilesToOpen.Contains(a)));
      if (commandLine.Argument != null)
        return RunCommandLine(commandLine);
      if (ServiceManager.Options.GetOptionGroup("Shell") != null && (bool)ServiceManager.Options.GetValue("Shell", "ShowSplash"))
      {
        Splash = new SplashForm(parameters);
        Splash.Show();
        Splash.Update();
      }
      MainForm = new MainForm(parameters.MainFormCaption, commands, commandBars);
      windows.MainForm = MainForm;
      OnStarted();
      Application.Idle += OnApplicationIdle;
      try
      {
        Application.Run(MainForm);
      }
      finally
      {
        Application.Idle -= OnApplicationIdle;
        OnUnload();
        Detach();
      }
      return 0;
    }

    private void OnApplicationIdle(object sender, EventArgs e)
    {
      if (firstIdle)
        return;
      firstIdle = true;
      Splash?.Close();
      OnFirstIdle();
      if (ServiceManager.Options.GetOptionGroup("Shell") != null && (bool)options.GetValue("Shell", "CheckUpdatesOnStartup"))
        StudioCommands.CheckUpdates(true);
    }

    protected virtual void RegisterServices()
    {
      ShellService shell = new ShellService(parameters);
      Directory.CreateDirectory(ConfigFolder);
      options = new OptionService(Path.Combine(ConfigFolder, "Options.xml"));
      container = new IocContainer();
      container.SetDefaultNativeContainer();
      ServiceManager.RegisterService<IIocContainer>(container);
      ServiceManager.RegisterService<IShell>(shell);
      ServiceManager.RegisterService<IUIShell>(shell);
      ServiceManager.RegisterService<IGlobalsService>(new GlobalsService());
      ServiceManager.RegisterService<IFeaturesService>(features);
      ServiceManager.RegisterService<ICommandService>(commands);
      ServiceManager.RegisterService<ICommandBarService>(commandBars);
      ServiceManager.RegisterService<IWindowService>(windows);
      ServiceManager.RegisterService<IDocumentService>(documents);
      ServiceManager.RegisterService<Devart.SytaTor.IDataConnectionService>(new DataConnectionService());
      ServiceManager.RegisterService<ITextEditorService, TextEditorService>();
      ServiceManager.RegisterService<ITextCompareService>(new TextCompareService());
      ServiceManager.RegisterService<Devart.Shell.LanguageService.ILanguageService>(new Devart.SytaTor.SqlComplete.SqlLanguageService());
      ServiceManager.RegisterService<IOptionService>(options);
      ServiceManager.RegisterService<IEventsService>(new EventsService());
      ServiceManager.RegisterService<IMessageService>(new MessageService { DefaultCaption = parameters.ApplicationName });
      ServiceManager.RegisterService<IWaitService>(new WaitService());
      OutputService output = new OutputService();
      output.Window = new StudioToolWindow(windows, new OutputToolWindowControl(output));
      ServiceManager.RegisterService<IOutputService>(output);
      ServiceManager.RegisterService<IStatusBarService>(new StatusBarService());
      ErrorListService errorList = new ErrorListService();
      errorList.Window = new StudioToolWindow(windows, new ErrorListToolWindowControl(errorList));
      ServiceManager.RegisterService<IErrorListService>(errorList);
      ServiceManager.RegisterService<Devart.SytaTor.IDataViewService>(new DataViewService());
      ServiceManager.RegisterService<INotificationService>(new NotificationService());
      ServiceManager.RegisterService<IRecentFilesService>(new RecentFilesService(Path.Combine(ConfigFolder, "RecentFiles.xml")));
      ServiceManager.RegisterService<IModuleManager>(moduleManager);
      ServiceManager.RegisterService<IVisualStyleService>(new VisualStyleService());
      ServiceManager.RegisterService<IImageRepository>(new ImageRepository());
      ServiceManager.RegisterService<IAnalyticsService>(new AnalyticsServiceAdapter(false));
      ServiceManager.RegisterService<IShortcutManager>(new ShortcutManager());
    }

    public string ConfigFolder
    {
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Devart", parameters.ApplicationName ?? "SytaTor"); }
    }

    protected virtual void InitializeFeatures(IFeaturesContainer container)
    {
    }

    private List<ComposablePartDefinition> FindExports()
    {
      List<ComposablePartDefinition> result = new List<ComposablePartDefinition>();
      foreach (Assembly assembly in new[] { typeof(StudioShell).Assembly, GetType().Assembly }.Distinct())
      {
        TypeCatalog catalog = new TypeCatalog(GetExportTypes(assembly));
        foreach (ComposablePartDefinition part in catalog.Parts)
        {
          if (part.ExportDefinitions.Any(e => IsAvailable(e)))
            result.Add(part);
        }
      }
      return result;
    }

    private static IEnumerable<Type> GetExportTypes(Assembly assembly)
    {
      Type[] types = MiscUtils.GetLoadableTypes(assembly);
      return types.Where(t => IsExportType(t));
    }

    private static bool IsExportType(Type type)
    {
      try
      {
        return type.IsDefined(typeof(System.ComponentModel.Composition.ExportAttribute), false) && !typeof(StudioShell).IsAssignableFrom(type);
      }
      catch (TypeLoadException)
      {
        return false;
      }
    }

    private bool IsAvailable(ExportDefinition export)
    {
      return !export.Metadata.ContainsKey("Feature") || features.IsAvailable(GetMetadata(export, "Feature"));
    }

    private static IEnumerable<KeyValuePair<ComposablePartDefinition, ExportDefinition>> GetExportDefinitions(IEnumerable<ComposablePartDefinition> parts, Type contract)
    {
      string name = System.ComponentModel.Composition.AttributedModelServices.GetContractName(contract);
      foreach (ComposablePartDefinition part in parts)
      {
        foreach (ExportDefinition export in part.ExportDefinitions.Where(e => e.ContractName == name))
          yield return new KeyValuePair<ComposablePartDefinition, ExportDefinition>(part, export);
      }
    }

    private static object CreateExport(KeyValuePair<ComposablePartDefinition, ExportDefinition> export)
    {
      return export.Key.CreatePart().GetExportedValue(export.Value);
    }

    private static string GetMetadata(ExportDefinition export, string name)
    {
      object value;
      return export.Metadata.TryGetValue(name, out value) ? value as string : null;
    }

    private void RegisterExports(List<ComposablePartDefinition> exports)
    {
      foreach (var export in GetExportDefinitions(exports, typeof(IOptionGroup)))
        options.AddOptionGroup(GetMetadata(export.Value, "Name"), (IOptionGroup)CreateExport(export));
      foreach (var export in GetExportDefinitions(exports, typeof(IOptionPage)))
      {
        optionPages[GetMetadata(export.Value, "Id")] = () => (IOptionPage)CreateExport(export);
        optionPageMetadata[GetMetadata(export.Value, "Id")] = export.Value.Metadata;
      }
      foreach (var export in GetExportDefinitions(exports, typeof(IIocModuleRegistration)))
        ((IIocModuleRegistration)CreateExport(export)).Register(container);
      foreach (var export in GetExportDefinitions(exports, typeof(IModuleBase)))
      {
        Guid id = new Guid(GetMetadata(export.Value, "Id"));
        string dependency = GetMetadata(export.Value, "Name");
        moduleManager.RegisterModule(id, () => AttachModule(dependency, (IModuleBase)CreateExport(export)));
        if (GetMetadata(export.Value, "Feature") != null || export.Value.Metadata.TryGetValue("LoadOnStart", out object loadOnStart) && (bool)loadOnStart)
          startModules.Add(id);
      }
      foreach (var export in GetExportDefinitions(exports, typeof(IDocumentFactory)))
        foreach (DocumentFactoryExtensionAttribute extension in ReflectionModelServices.GetPartType(export.Key).Value.GetCustomAttributes(typeof(DocumentFactoryExtensionAttribute), false))
          documents.RegisterFactory(extension.Extension, (IDocumentFactory)CreateExport(export));
      foreach (var export in GetExportDefinitions(exports, typeof(IDocumentFactory)))
        foreach (DocumentFactoryFilterAttribute filter in ReflectionModelServices.GetPartType(export.Key).Value.GetCustomAttributes(typeof(DocumentFactoryFilterAttribute), false))
          documents.AddFilter(filter.GetValue());
      foreach (var export in GetExportDefinitions(exports, typeof(IToolWindowControl)))
        windows.RegisterToolWindow(new Guid(GetMetadata(export.Value, "Id")), () => new StudioToolWindow(windows, (IToolWindowControl)CreateExport(export)));
      foreach (var export in GetExportDefinitions(exports, typeof(IShortcutSchemeComponent)))
        ((ShortcutManager)ServiceManager.Shortcuts).AddScheme(GetMetadata(export.Value, "Id"), (IShortcutSchemeComponent)CreateExport(export));
    }

    private void AttachModule(string dependency, IModuleBase module)
    {
      if (dependency != null && moduleManager.IsModuleRegistered(new Guid(dependency)))
        moduleManager.LoadModule(new Guid(dependency));
      module.Attach(this);
      modules.Add(module);
    }

    public int ExecuteCommandLine(IEnumerable<string> args)
    {
      return RunCommandLine(new StudioCommandLine(args));
    }

    private bool IsVerb(string argument)
    {
      return GetExportDefinitions(exports, typeof(ICommandLineProvider)).Any(e => string.Equals("/" + GetMetadata(e.Value, "Name"), argument, StringComparison.OrdinalIgnoreCase));
    }

    private int RunCommandLine(StudioCommandLine commandLine)
    {
      ICommandLineProvider[] providers = GetExportDefinitions(exports, typeof(ICommandLineProvider))
        .Where(e => string.Equals(GetMetadata(e.Value, "Name"), commandLine.Argument, StringComparison.OrdinalIgnoreCase))
        .Select(e => (ICommandLineProvider)CreateExport(e)).ToArray();
      if (providers.Length == 0)
      {
        commandLine.WriteError(string.Format("Unknown command '{0}'.", commandLine.Argument));
        return 1;
      }
      try
      {
        ICommandLineProvider provider = providers.FirstOrDefault(p => IsValidFor(p, commandLine)) ?? providers[0];
        provider.Initialize(commandLine);
        provider.ValidateCommamdLine(commandLine);
        return provider.DoWork(commandLine);
      }
      catch (Devart.Shell.Core.CommandLine.CommandLineUsageException e)
      {
        commandLine.WriteError(e.Message);
        return 10;
      }
    }

    private static bool IsValidFor(ICommandLineProvider provider, StudioCommandLine commandLine)
    {
      try
      {
        provider.ValidateCommamdLine(commandLine);
        return true;
      }
      catch (Devart.Shell.Core.CommandLine.CommandLineUsageException)
      {
        return false;
      }
    }

    public virtual void RegisterCommands(ICommandsIntegration commandIntegration)
    {
      commandBars.AddCommandBar(CommandBarType.Menu, MainForm.MainMenuBar, null, null, 0, true);
      commandBars.AddCommandBar(CommandBarType.Menu, "CRFileMenu", "&File", MainForm.MainMenuBar, 100, true);
      commandBars.AddCommandBar(CommandBarType.Menu, "CRFileNew", "&New", "CRFileMenu", 100, true);
      commandBars.AddCommandBar(CommandBarType.Menu, "CREditMenu", "&Edit", MainForm.MainMenuBar, 200, true);
      commandBars.AddCommandBar(CommandBarType.Menu, "CRViewMenu", "&View", MainForm.MainMenuBar, 300, true);
      commandBars.AddCommandBar(CommandBarType.Menu, "CRToolsMenu", "&Tools", MainForm.MainMenuBar, 800, true);
      commandBars.AddCommandBar(CommandBarType.Menu, "CRWindowMenu", "&Window", MainForm.MainMenuBar, 900, true);
      commandBars.AddCommandBar(CommandBarType.Menu, "CRHelpMenu", "&Help", MainForm.MainMenuBar, 1000, true);
      commandBars.AddCommandBar(CommandBarType.Toolbar, "DocumentConnection", "Connection", null, 30, true);
      commandIntegration.Add("Exit", "Standard", "File", "E&xit", "Exit", -1);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Exit", "Standard", "CRFileMenu", 9000, null, CommandBarItemFlags.BeginGroup);
      commandIntegration.Add("Options", "Standard", "Tools", "&Options...", "Options", -1);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "Options", "Standard", "CRToolsMenu", 9000, null, CommandBarItemFlags.BeginGroup);
      StudioCommands.RegisterCommands(commandIntegration, commandBars);
      commandIntegration.Add("About", "Standard", "Help", "&About", "About", -1);
      commandBars.AddBarControl(CommandBarControlType.MenuItem, "About", "Standard", "CRHelpMenu", 9000, null, CommandBarItemFlags.BeginGroup);
    }

    protected virtual void RegisterCommandHandlers()
    {
      CommandTarget.RegisterCommandHandlers("Exit", "Standard", (ICommand command, ref CommandStatus status, object data) => MainForm?.Close(), null);
      CommandTarget.RegisterCommandHandlers("Options", "Standard", (ICommand command, ref CommandStatus status, object data) => ShowOptions(), null);
      CommandTarget.RegisterCommandHandlers("About", "Standard", (ICommand command, ref CommandStatus status, object data) => ShowAbout(), null);
      StudioCommands.RegisterCommandHandlers(CommandTarget);
    }

    private void ShowOptions()
    {
      using (OptionsDialog dialog = new OptionsDialog(this))
        dialog.ShowDialog(ServiceManager.Windows.DialogOwner);
    }

    private static void ShowAbout()
    {
      AboutFormInitParameters parameters = AboutFormInitParameters.FromProductInfo(ServiceManager.Shell.ProductInfo);
      AboutForm.Show(ref parameters);
    }

    public virtual void Attach(IShellIntegration integration)
    {
    }

    public virtual void Detach()
    {
    }

    protected virtual void OnStarted()
    {
    }

    protected virtual void OnFirstIdle()
    {
    }

    protected virtual void OnUnload()
    {
    }

    public virtual void OpenFile(string fileName)
    {
      ServiceManager.UIShell.OpenEditor(fileName, Guid.Empty, new Devart.Shell.Common.Document.DocumentData(), true);
    }

    public virtual void Dispose()
    {
      foreach (IModuleBase module in modules)
        module.Detach();
      modules.Clear();
      ServiceManager.UnloadAllServices(true);
      if (Current == this)
        Current = null;
    }
  }
}
