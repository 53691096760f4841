namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  public interface IContextHelper
  {
    SqlCompleteFeature Feature { get; }
  }
}
