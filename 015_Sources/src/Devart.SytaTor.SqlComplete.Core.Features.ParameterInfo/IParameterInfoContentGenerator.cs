namespace Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo
{
  public interface IParameterInfoContentGenerator
  {
  }
}
