namespace Devart.SytaTor.SqlComplete
{
  using System.Collections.Generic;
  using System.Linq;

  public class SyntaxContext : ISyntaxContext
  {
    public SyntaxContext(params string[] searchCriteria)
    {
      SearchCriteria = searchCriteria.Select(text => new CriteriaInfo(text)).ToList();
    }

    public List<CriteriaInfo> SearchCriteria { get; }
  }
}
