using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public class ComparisonServiceParameters : IComparisonServiceParameters
  {
    public IList<string> SourceSecurity { get; set; }
  }
}
