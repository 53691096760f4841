using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration
{
  public abstract class RowIndicesCache : IRowIndicesCache
  {
    private readonly string cacheDirectory;

    protected RowIndicesCache(string cacheDirectory)
    {
      this.cacheDirectory = cacheDirectory;
    }

    protected abstract string GenerateSelectExpression(int columnsCount);
  }
}
