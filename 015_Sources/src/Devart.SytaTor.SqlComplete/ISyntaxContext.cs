namespace Devart.SytaTor.SqlComplete
{
  using System.Collections.Generic;

  public interface ISyntaxContext
  {
    List<CriteriaInfo> SearchCriteria { get; }
  }
}
