// Stand-in for SQL Server Management Studio's service cache (SSMS's own assembly, not served): the script factory and the external files manager that SSMS sets at its start.
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
	public static class ServiceCache
	{
		public static IScriptFactory ScriptFactory { get; set; }

		public static IVsExternalFilesManager VsExternalFilesManager { get; set; }
	}
}
