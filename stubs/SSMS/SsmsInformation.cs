// Stand-in for SQL Server Management Studio's Microsoft.SqlServer.Management.UI.VSIntegration.SsmsInformation (SSMS's own assembly, not served): the folder SSMS is installed in.
using System;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
	public static class SsmsInformation
	{
		public static string InstallDirectory
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}
	}
}
