using System.Collections.Generic;

namespace Devart.Shell
{
  public interface IColorizableStringItems
  {
    void Invalidate(IList<int> lineNumbers);
  }
}
