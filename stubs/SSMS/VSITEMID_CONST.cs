// Stand-in for SQL Server Management Studio's hierarchy item id constants (SSMS's own VS integration assembly, not served): the root item of a hierarchy.
namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
	public static class VSITEMID_CONST
	{
		public const uint VSITEMID_ROOT = 0xFFFFFFFE;
	}
}
