namespace Devart.SytaTor.SqlComplete.Core.Features.MemberList
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class MemberListViewModelProvider : ISqlCompleteViewModelProvider
  {
  }
}
