/*
 * The Oracle connection page of the execute-script wizard; its only change is setting the base
 * page's warning text to the Oracle schema warning.
 */
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.SchemaTools;

namespace Devart.SytaTor.Wizards
{
	public class OracleExecuteScriptConnectionPage : ExecuteScriptConnectionPage
	{
		public OracleExecuteScriptConnectionPage(IWizard wizard)
			: base(wizard)
		{
			base.WarningText = OracleSR.WarningExecuteToSchema;
		}
	}
}
