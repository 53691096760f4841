using System;
using Devart.Shell;
using Devart.Shell.Common.Document;

namespace Devart.SytaTor.Compare
{
  public class SynchronizationFileOpenFactory : ISynchronizationFileOpenFactory, ISynchronizationFileOpenStrategy
  {
    public ISynchronizationFileOpenStrategy CreateFileOpenStrategy(SynchronizeType synchronizeType)
    {
      return this;
    }

    public IDocument Open(string moniker, string fileName, IDataConnectionSupport targetConnection, string targetDatabase)
    {
      IDocumentWindow window = ServiceManager.UIShell.OpenEditor(fileName, Guid.Empty, new DocumentData(), true);
      return window == null ? null : window.Document;
    }
  }
}
