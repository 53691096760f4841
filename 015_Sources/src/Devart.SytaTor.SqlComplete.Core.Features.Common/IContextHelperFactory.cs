namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  public interface IContextHelperFactory
  {
    IContextHelper CreateHelper(SqlCompleteFeature feature, ContextHelperCreationSettings settings);
  }
}
