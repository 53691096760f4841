using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
  public class DataComparisonCustomColumnMappingForm : DatabaseComparisonCustomColumnMappingForm
  {
    public DataComparisonCustomColumnMappingForm(IIocContainer container) : base(container)
    {
    }

    protected override bool CustomColumnMapped
    {
      get { return ((DataComparisonObject)comparisonObjectTemp).CustomColumnMapped; }
    }

    protected override string HelpKeyword
    {
      get { return DbHelpKeywords.DataComparisonMappingPage; }
    }

    public void Initialize(DataComparison comparison, DataComparisonObject comparisonObject)
    {
      base.Initialize(comparison, comparisonObject);
    }
  }
}
