namespace Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class ParameterInfoViewModelProvider : ISqlCompleteViewModelProvider
  {
  }
}
