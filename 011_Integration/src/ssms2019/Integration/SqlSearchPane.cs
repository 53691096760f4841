/*
 * Declares an empty pane type whose only addition to its base is a fixed GUID.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration
{
	[Guid("B40D5583-8019-491C-B9F3-C558019EA512")]
	public class SqlSearchPane : PackageIntegrationToolWindowPane
	{
	}
}
