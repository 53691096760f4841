using System;
using System.Linq;
using System.IO;
using System.Xml.Linq;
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
      if (!IsDgenFile(moniker) || !IsProviderData(docData))
        return null;
      return new DgDocument(ServiceManager.GetContainer(providerId), moniker, providerId, docData);
    }

    private bool IsDgenFile(string moniker)
    {
      return string.Equals(Path.GetExtension(moniker), ".dgen", StringComparison.OrdinalIgnoreCase) && IsProviderFile(moniker, providerId);
    }

    private bool IsProviderData(IDocumentData docData)
    {
      IPropertyProvider properties = docData as IPropertyProvider;
      return properties == null || !properties.IsPropertySupported("Provider") || (Guid)properties.GetProperty("Provider") == providerId;
    }

    public static bool IsProviderFile(string fileName, Guid providerId)
    {
      if (!File.Exists(fileName))
        return true;
      XElement provider = XDocument.Load(fileName).Root.Elements("Settings").Elements("Provider").FirstOrDefault();
      return new Guid(provider != null ? provider.Value : Devart.SytaTor.Constants.MySqlProviderId.ToString()) == providerId;
    }
  }
}
