/*
 * Base async package shared by the product packages. InitializeAsync loads the integration module
 * on the main thread, gets DTE and registers the package integration once per process. It also
 * hooks the DTE shutdown event and runs FinishStartup once the shell reports itself initialized,
 * either at once or through a shell property callback. FinishStartup lets the module finish
 * starting, then replaces this package's IOleCommandTarget service with a CommandsFilter that
 * wraps the original target and is given the module. The module also takes part in closing:
 * QueryClose can veto, the start of shutdown calls BeginClose, and Dispose closes it.
 */
using Microsoft.VisualStudio.OLE.Interop;

using System;
using System.ComponentModel.Design;

using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

using Devart.SytaTor.Integration.Interfaces;

using EnvDTE;
using EnvDTE80;
using System.Diagnostics;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.Shell.Common;
using Devart.SytaTor.Integration.Services.Windows;
using Process = System.Diagnostics.Process;
using IServiceProvider = System.IServiceProvider;
using IServiceContainer = System.ComponentModel.Design.IServiceContainer;
using SvcProvider = Microsoft.VisualStudio.Shell.ServiceProvider;
using OLE = Microsoft.VisualStudio.OLE.Interop;

using ManagementStudio = Microsoft.VisualStudio.Shell.Interop;
using Devart.Common;

using System.Threading.Tasks;
using Devart.SytaTor.Integration.Services.Commands;

namespace Devart.SytaTor.Integration
{
	public class SqlVsPackage : AsyncPackage, IVsShellPropertyEvents
	{
		/// <summary>
		/// Static, so one log and one assembly resolver serve every package instance derived from
		/// this class.
		/// </summary>
		static readonly Log trace = IntegrationUtil.CreateLog();
		static readonly AssemblyResolver asmResolver = new AssemblyResolver(trace);

		private DTE2 dte;
		private DTEEvents dteEvents;
		/// <summary>
		/// Null until InitializeAsync loads it; each use below checks for null.
		/// </summary>
		private IIntegrationModule module;
		private IVsShell vsShell;
		/// <summary>
		/// Advise cookie, needed to unsubscribe once the shell reports it is initialized.
		/// </summary>
		private uint cookie;

		public SqlVsPackage()
		{
			trace.TraceInformation("Entering constructor for: " + ToString());
		}

		public int OnShellPropertyChange(int propid, object var)
		{
			try
			{
				// Unsubscribing before FinishStartup means the callback runs startup only once.
				if (propid == (int)__VSSPROPID4.VSSPROPID_ShellInitialized)
				{
					vsShell.UnadviseShellPropertyChanges(cookie);
					FinishStartup();
				}
			}
			catch (Exception ex)
			{
				trace.TraceException(ex);
				ErrorReportHelper.ProcessErrorReport(ex, trace, dte);
			}
			// Returns 0 (S_OK) in every case; failures are only logged and reported.
			return 0;
		}

		/// <summary>
		/// Swaps the registered command target for a filter that wraps it, removing the old
		/// registration first so the new one can be added under the same type.
		/// </summary>
		void SetCommandsFilter()
		{
			var targetInterfaceType = typeof(IOleCommandTarget);
			trace.TraceInformation("Try request IOleCommandTarget by type: " + targetInterfaceType.AssemblyQualifiedName);
			var originalCommandService = ((IServiceProvider)this).GetService(targetInterfaceType);
			if (originalCommandService == null)
				trace.TraceInformation("--IOleCommandTarget is null");
			if (!(originalCommandService is IOleCommandTarget))
				trace.TraceInformation("--Service is not implementing " + targetInterfaceType.AssemblyQualifiedName + ". ServiceType: " + originalCommandService.GetType().AssemblyQualifiedName);
			var commandFilter = new CommandsFilter((IOleCommandTarget)originalCommandService, module);
			((IServiceContainer)this).RemoveService(targetInterfaceType);
			((IServiceContainer)this).AddService(targetInterfaceType, commandFilter);
		}

		private void DTEEvents_OnBeginShutdown()
		{
			module?.BeginClose();
		}

		void FinishStartup()
        {
			try
			{
				module?.FinishStartup();
			}
			catch (OperationCanceledException) // NOSONAR
			{
			}
			SetCommandsFilter();
		}

        protected override int QueryClose(out bool canClose)
        {
            if (module == null)
                return base.QueryClose(out canClose);

	        // If the module refuses, the package returns S_OK with canClose false and does not
	        // consult the base.
	        module.QueryClose(out canClose);
	        if (!canClose)
		        return VSConstants.S_OK;

	        return base.QueryClose(out canClose);
        }

		#region Package Members
		
		/// <summary>
		/// Initialization of the package; this method is called right after the package is sited, so this is the place
		/// where you can put all the initialization code that rely on services provided by VisualStudio.
		/// </summary>
		protected override async System.Threading.Tasks.Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
		{
			await base.InitializeAsync(cancellationToken, progress);

			// The module and DTE are obtained on the main thread; the module is loaded first so
			// the shutdown handler and FinishStartup can see it.
			await JoinableTaskFactory.SwitchToMainThreadAsync(cancellationToken);
			LoadIntegrationModule();
			dte = await GetServiceAsync(typeof(DTE)) as DTE2;
			// Several derived packages may load into one process; only the first to get here
			// creates the package integration, and it passes its own GUID.
			if (!ServiceManager.IsServiceRegistered<IPackageIntegration>())
				new PackageIntegration(dte, GetType().GUID).Initialize();
			dteEvents = dte?.Events.DTEEvents;
			if (dteEvents != null)
				dteEvents.OnBeginShutdown += DTEEvents_OnBeginShutdown;
			vsShell = await GetServiceAsync(typeof(SVsShell)) as IVsShell;
			object shellInitialized = null;
			vsShell?.GetProperty((int)__VSSPROPID4.VSSPROPID_ShellInitialized, out shellInitialized);
			// If the shell is already initialized, startup finishes now; otherwise it waits for
			// OnShellPropertyChange.
			if (shellInitialized is bool initialized && initialized)
				FinishStartup();
			else
				vsShell?.AdviseShellPropertyChanges(this, out cookie);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The module is cleared after Close, so a second Dispose does not close it again.
			if (module != null)
			{
				module.Close();
				module = null;
			}
			asmResolver.Dispose();
		}

		private void LoadIntegrationModule()
		{
			module = IntegrationModuleLoader.Load(trace);
		}
		#endregion
	}
}
