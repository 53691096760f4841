using System.Collections.Generic;
using System.IO;

namespace Devart.SytaTor.Utils.Report
{
  public class FileReportRenderer : IReportRenderer
  {
    private readonly string fileName;

    public FileReportRenderer(string fileName)
    {
      this.fileName = fileName;
    }

    public void Render(IList<string> lines)
    {
      File.WriteAllLines(fileName, lines);
    }
  }
}
