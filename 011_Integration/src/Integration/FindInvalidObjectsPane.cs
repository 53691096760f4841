/*
 * Declares a tool window pane identified by its GUID; all behavior comes from the shared base
 * pane.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration
{
	[Guid("613C2FBF-E7E2-4D3D-92FF-EB3A403AFF41")]
	public class FindInvalidObjectsPane : PackageIntegrationToolWindowPane
	{
	}
}
