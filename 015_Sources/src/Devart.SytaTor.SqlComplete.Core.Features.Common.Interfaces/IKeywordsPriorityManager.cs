namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces
{
  public interface IKeywordsPriorityManager
  {
    int GetPriority(string keyword);
  }
}
