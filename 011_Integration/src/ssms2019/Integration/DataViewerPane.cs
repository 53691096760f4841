/*
 * Declares a tool window pane identified by its GUID; all behavior comes from the base pane.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration
{
	[Guid("A8009E8B-9327-4534-9F62-4E09F85C717E")]
	public class DataViewerPane: PackageIntegrationToolWindowPane
	{
	}
}
