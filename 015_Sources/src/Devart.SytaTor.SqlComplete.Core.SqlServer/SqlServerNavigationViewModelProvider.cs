namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class SqlServerNavigationViewModelProvider : ISqlCompleteViewModelProvider
  {
  }
}
