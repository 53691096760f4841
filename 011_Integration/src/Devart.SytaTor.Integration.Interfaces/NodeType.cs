namespace Devart.SytaTor.Integration.Interfaces
{
	public enum NodeType
	{
		Undefined,
		Unknown = Undefined,
		Server,
		DatabasesFolder,
		SystemDatabasesFolder,
		Database,
		UserTablesFolder,
		Table,
		TableColumn,
		Index,
		ViewsFolder,
		View,
		UserDefinedFunctionsFolder,
		UserDefinedFunction,
		ProgrammabilityFolder,
		StoredProceduresFolder,
		StoredProcedure,
		DbUser,
		DbRole
	}
}
