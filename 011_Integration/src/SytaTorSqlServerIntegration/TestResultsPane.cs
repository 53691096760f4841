/*
 * Tool window pane for test results, identified to the shell by its fixed Guid attribute. It adds
 * nothing to its base pane.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Integration
{
	[Guid("71A8959B-6CFA-49DF-8FBA-4EB0DA1AB37D")]
	public class TestResultsPane : PackageIntegrationToolWindowPane
	{
		public TestResultsPane()
		{
		}
	}
}
