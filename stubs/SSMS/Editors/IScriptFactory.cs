// Stand-in for SQL Server Management Studio's script factory (SqlEditors, SSMS's own assembly, not served): new blank scripts of a type, and whether a new script opens a file.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
	public enum ScriptType
	{
		Sql,
		Xml,
		PlainText
	}

	public enum OpenFileModeEnum
	{
		Open,
		NotOpen
	}

	public interface IScriptFactory
	{
		OpenFileModeEnum OpenFileMode { get; set; }

		void CreateNewBlankScript(ScriptType scriptType);
	}
}
