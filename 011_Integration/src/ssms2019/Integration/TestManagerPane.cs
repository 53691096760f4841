/*
 * Declares an empty pane type; its fixed GUID sets it apart from the other pane.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration
{
	[Guid("C2103FD7-550F-462B-88F1-A030C9D8C6CC")]
	public class TestManagerPane : PackageIntegrationToolWindowPane
	{
	}
}
