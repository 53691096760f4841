namespace Devart.SytaTor.Compare.UI.DataComparison
{
	public enum DataComparisonResultTab
	{
		All,
		Different,
		Source,
		Target,
		Equal,
		Conflict,
		SourceUnique = Source,
		TargetUnique = Target
	}
}
