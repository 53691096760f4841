using System;
using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration
{
  public class DocumentFactory : IDocumentFactory
  {
    private readonly Guid providerId;

    public DocumentFactory(Guid providerId)
    {
      this.providerId = providerId;
    }

    public Type GetDocumentType(string moniker)
    {
      return IsDgenFile(moniker) ? typeof(DgDocument) : null;
    }

    public IDocument CreateDocument(string moniker, IDocumentData docData)
    {
      if (!IsDgenFile(moniker))
        return null;
      return new DgDocument(ServiceManager.GetContainer(providerId), moniker, providerId, docData);
    }

    private static bool IsDgenFile(string moniker)
    {
      return string.Equals(Path.GetExtension(moniker), ".dgen", StringComparison.OrdinalIgnoreCase);
    }
  }
}
