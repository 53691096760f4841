using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Utils.Report
{
  public class ReportBuilder : IDisposable
  {
    private readonly List<string> lines = new List<string>();

    public bool IsFinished { get; private set; }

    public void AddLine(string line)
    {
      lock (lines)
        lines.Add(line);
    }

    public void FinishBuild()
    {
      IsFinished = true;
    }

    public void RenderReport(IReportRenderer renderer)
    {
      lock (lines)
        renderer.Render(lines.AsReadOnly());
    }

    public void Dispose()
    {
      lock (lines)
        lines.Clear();
    }
  }
}
