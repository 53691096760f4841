using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface IComparisonService
  {
    IIocContainer Container { get; }
  }
}
