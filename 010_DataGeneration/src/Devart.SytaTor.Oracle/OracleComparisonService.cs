using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.Oracle
{
  public class OracleComparisonService : IComparisonService
  {
    public IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.OracleProviderId); }
    }
  }
}
