/*
 * Declares a tool window pane identified by its GUID; all behavior, including command routing and
 * key handling, comes from the base pane.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;
using IOldServiceProvider = System.IServiceProvider;
using IServiceProvider = System.IServiceProvider;

namespace Devart.SytaTor.Integration
{
	[Guid("F89B10A0-567A-469F-A0E6-ED97FDF4A36B")]
	public class ExecutionHistoryPane : PackageIntegrationToolWindowPane
	{
	}
}
