using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.MySql
{
  public class MySqlDataComparisonControl : DataComparisonControl
  {
    public MySqlDataComparisonControl(IIocContainer container)
      : base(container)
    {
    }
  }
}
