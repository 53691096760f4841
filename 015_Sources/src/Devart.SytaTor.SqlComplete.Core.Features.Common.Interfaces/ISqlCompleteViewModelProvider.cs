namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces
{
  public interface ISqlCompleteViewModelProvider
  {
  }
}
