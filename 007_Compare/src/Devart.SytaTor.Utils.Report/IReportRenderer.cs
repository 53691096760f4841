using System.Collections.Generic;

namespace Devart.SytaTor.Utils.Report
{
  public interface IReportRenderer
  {
    void Render(IList<string> lines);
  }
}
