using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Devart.Shell.Studio
{
  public class DocumentService : IDocumentService
  {
    private class Document : IDocument
    {
      public Document(string moniker, IDocumentData data)
      {
        Moniker = moniker;
        Data = data;
      }

      public string Moniker { get; private set; }

      public string Name
      {
        get { return Path.GetFileName(Moniker); }
      }

      public IDocumentData Data { get; private set; }
    }

    private readonly List<IDocument> documents = new List<IDocument>();
    private readonly List<string> filters = new List<string>();
    private readonly Dictionary<string, List<IDocumentFactory>> factories = new Dictionary<string, List<IDocumentFactory>>(StringComparer.OrdinalIgnoreCase);

    public int Count
    {
      get { return documents.Count; }
    }

    public IDocument CreateDocument(string moniker, IDocumentData data)
    {
      IDocument document = FindDocument(moniker);
      if (document != null)
        return document;
      List<IDocumentFactory> extensionFactories;
      document = (factories.TryGetValue(Path.GetExtension(moniker).TrimStart('.'), out extensionFactories) ? extensionFactories.Select(f => f.CreateDocument(moniker, data)).FirstOrDefault(d => d != null) : null) ?? new Document(moniker, data);
      documents.Add(document);
      return document;
    }

    public void RegisterFactory(string extension, IDocumentFactory factory)
    {
      List<IDocumentFactory> extensionFactories;
      if (!factories.TryGetValue(extension, out extensionFactories))
        factories.Add(extension, extensionFactories = new List<IDocumentFactory>());
      extensionFactories.Add(factory);
    }

    public string Filter
    {
      get { return string.Join("|", filters.Concat(new[] { "All Files (*.*)|*.*" })); }
    }

    public void AddFilter(string filter)
    {
      if (!filters.Contains(filter))
        filters.Add(filter);
    }

    public void Remove(IDocument document)
    {
      documents.Remove(document);
    }

    public IDocument FindDocument(string moniker)
    {
      return documents.FirstOrDefault(d => string.Equals(d.Moniker, moniker, StringComparison.OrdinalIgnoreCase));
    }

    public IEnumerator<IDocument> GetEnumerator()
    {
      return documents.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Load()
    {
    }

    public void Unload()
    {
      documents.Clear();
    }
  }
}
