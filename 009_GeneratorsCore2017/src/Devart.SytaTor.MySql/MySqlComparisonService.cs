using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.MySql
{
  public class MySqlComparisonService : IComparisonService
  {
    public IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId); }
    }
  }
}
