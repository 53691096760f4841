namespace Devart.SytaTor.Comparison.Data
{
	public interface IDataComparisonResultsControl
	{
		void SetComparisonObject(Devart.SytaTor.Compare.IComparisonObject selectedComparisonObject, Devart.SytaTor.Compare.UI.DataComparison.DataComparisonResultTab? tabToSelect);
	}
}
