namespace Devart.SytaTor.SqlComplete.Core.Features.SmartTag
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class SmartTagViewModelProvider : ISqlCompleteViewModelProvider
  {
  }
}
