using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
  public class DataComparisonMappingPage : DatabaseComparisonMappingPage
  {
    public DataComparisonMappingPage(IWizard wizard) : base(wizard)
    {
      Wizard.SetProperty("PageComparisonMapping", this);
    }

    protected override string ObjectsNotFoundLabelText
    {
      get { return CompareSR.DataComparisonMappingPage_ObjectsNotFound; }
    }

    public void Unsubscribe()
    {
    }
  }
}
