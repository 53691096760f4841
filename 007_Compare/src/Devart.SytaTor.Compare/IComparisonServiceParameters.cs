using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public interface IComparisonServiceParameters
  {
    IList<string> SourceSecurity { get; set; }
  }
}
