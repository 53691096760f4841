namespace bo
{
	internal enum StartupMode
	{
		None = 0,
		StartPage = 1,
		LastProject = 2,
		NewSql = 3,
		NewQuery = 4,
		NewDataCompare = 5,
		NewSchemaCompare = 6,
		ShowEmptyPage = None,
		ShowStartPage = StartPage,
		LoadLastProject = LastProject,
		CreateSql = NewSql,
		CreateQuery = NewQuery,
		CompareData = NewDataCompare,
		CompareSchema = NewSchemaCompare
	}
}
