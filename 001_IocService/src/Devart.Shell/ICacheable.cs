using System.IO;

namespace Devart.Shell
{
  public interface ICacheable
  {
    void SaveToCache(Stream stream);

    void LoadFromCache(Stream stream);

    void DiscardLoadedData();
  }
}
