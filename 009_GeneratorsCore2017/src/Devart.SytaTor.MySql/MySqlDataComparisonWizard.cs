using Devart.Shell;
using Devart.SytaTor.Compare.Wizards;

namespace Devart.SytaTor.MySql
{
  public class MySqlDataComparisonWizard : DataComparisonWizard
  {
    public MySqlDataComparisonWizard(IIocContainer container)
      : base(container)
    {
    }
  }
}
