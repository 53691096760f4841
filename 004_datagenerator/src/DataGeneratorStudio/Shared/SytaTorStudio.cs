/*
 * Specializes the shared SytaTorShell for data generation by adding the generator features and
 * commands on top of the base set. It reopens the most recent existing .dgen file as the last
 * project. It also runs a named-pipe WCF host for IDataGeneratorCommandLineService from the first
 * idle point until unload. Every override here calls its base method, so the shared features,
 * commands and startup flow stay in place.
 */
#region Usings

using System;
using System.IO;
using bb;
using ch;
using Devart.DataGenerator.Wcf.Services;
using Devart.SytaTor.Wcf;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;
using ScriptMenus;
using u;

#endregion

namespace ed
{
  [Module("011FC400-086D-48E2-A9C1-C015EA7FD660", true)]
  [System.Runtime.InteropServices.Guid("011FC400-086D-48E2-A9C1-C015EA7FD660")]
  internal sealed class DataGeneratorShell : SytaTorShell
  {
    #region Fields

    /// <summary>
    /// Null until the first idle point; created once there and stopped on unload.
    /// </summary>
    private WcfServiceHost wcfServiceHost;

    #endregion

    #region Constructors

    public DataGeneratorShell(StudioInitParameters parameters) : base(parameters)
    {
    }

    #endregion

    #region Overrided methods

    #region Initialize

    protected override void InitializeFeatures(IFeaturesContainer container)
    {
      // Base features are added first, then the generator list from FeatureRegistry, then the
      // default-document extension feature.
      base.InitializeFeatures(container);

      FeatureRegistry.RegisterFeatures(container);
      container.AddFeature("DefaultDocumentExtensions");
    }

    #endregion

    #region Commands

    public override void RegisterCommands(ICommandsIntegration commandIntegration)
    {
      base.RegisterCommands(commandIntegration);

      DataGeneratorCommands.RegisterCommands(commandIntegration);
      DataGeneratorCommands.RegisterObjectsMenuCommands();
      DataGeneratorCommands.RegisterToolsMenuCommands();
      DataGeneratorCommands.RegisterWindowMenuCommands();
      DataGeneratorCommands.RegisterToolBarsCommands();
      ScriptCommandBars.AddScriptCommandBars();

      ICommandBarService commandBars = ServiceManager.CommandBars;

      // Adds the DataGenerator command from the DataGenerator group to the CRFileNew bar and to
      // ToolbarStandard; on the toolbar it begins a new group.
      commandBars.AddBarControl(CommandBarControlType.NonInteractiveMenu, "DataGenerator", "DataGenerator",
        "CRFileNew", 1001);
      commandBars.AddBarControl(CommandBarControlType.NonInteractiveMenu, "DataGenerator", "DataGenerator",
        "ToolbarStandard", 505, -1, CommandBarItemFlags.BeginGroup);
    }

    protected override void RegisterCommandHandlers()
    {
      base.RegisterCommandHandlers();

      DataGeneratorCommands.RegisterCommandHandlers(CommandTarget);
    }

    #endregion

    #region Document handling methods

    internal static bool IsGeneratorFile(string fileName)
    {
      // Only the last extension is compared, ignoring case: "plan.DGEN" matches and
      // "plan.dgen.bak" does not.
      return Path.GetExtension(fileName).Equals(".dgen", StringComparison.OrdinalIgnoreCase);
    }

    #endregion

    /// <summary>
    /// Replaces the base behaviour of invoking RecentProject0. It walks the recent-file list in
    /// order and opens only the first entry that exists on disk and has the .dgen extension. A null
    /// list or no match opens nothing.
    /// </summary>
    protected override void LoadLastProject()
    {
      IRecentFilesService recentFilesService = ServiceManager.GetService<IRecentFilesService>();
      if (recentFilesService.RecentFiles == null) return;

      for (int i = 0; i < recentFilesService.RecentFiles.Length; i++)
      {
        string file = recentFilesService.RecentFiles[i];
        if (System.IO.File.Exists(file) && IsGeneratorFile(file))
        {
          ServiceManager.UIShell.OpenEditor(file, System.Guid.Empty, new DocumentData(), true);
          break;
        }
      }
    }

    protected override void OnFirstIdle()
    {
      // The host is started before the base posts its startup work, so it is already running when
      // AfterIdle executes.
      RunCommandLineService();
      base.OnFirstIdle();
    }

    protected override void OnUnload()
    {
      ReleaseCommandLine();
      base.OnUnload();
    }
    #endregion

    #region Command Line

    private void RunCommandLineService()
    {
      // The null check keeps a repeated call from creating a second host on the same pipe address.
      if (wcfServiceHost == null)
      {
        wcfServiceHost = new WcfServiceHost(typeof(IDataGeneratorCommandLineService), "net.pipe://localhost/SytaTorDataGenerationService");
        wcfServiceHost.Start();
      }
    }

    private void ReleaseCommandLine()
    {
      if (wcfServiceHost != null)
        wcfServiceHost.Stop();
    }
    #endregion
  }
}
