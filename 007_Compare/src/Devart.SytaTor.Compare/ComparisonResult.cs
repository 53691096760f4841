using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public class ComparisonResult<TObject>
  {
    public ComparisonResult()
    {
      ComparisonObjects = new List<TObject>();
    }

    public List<TObject> ComparisonObjects { get; private set; }

    public int SuccessfulObjectsCount { get; set; }
  }
}
