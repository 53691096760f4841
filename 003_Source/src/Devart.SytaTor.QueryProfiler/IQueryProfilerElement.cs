namespace Devart.SytaTor.QueryProfiler
{
  public interface IQueryProfilerElement
  {
  }
}
