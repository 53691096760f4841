using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface ISynchronizationFileOpenStrategy
  {
    IDocument Open(string moniker, string fileName, IDataConnectionSupport targetConnection, string targetDatabase);
  }
}
