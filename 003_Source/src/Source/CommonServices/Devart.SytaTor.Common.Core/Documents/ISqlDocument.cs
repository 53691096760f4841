using Devart.Shell;

namespace Devart.SytaTor
{
  public interface ISqlDocument : IDocument
  {
    IDataConnectionSupport ConnectionSupport { get; set; }

    string DatabaseName { get; set; }
  }
}
