using System;
using System.IO;

namespace Devart.Shell.Studio
{
  [DocumentFactory("5A0E3C1D-6F1B-4C52-9D37-2B8E41A7C0F4")]
  [DocumentFactoryExtension(Extension = "sql", Order = 100)]
  internal class SqlDocumentFactory : IDocumentFactory
  {
    public Type GetDocumentType(string moniker)
    {
      return IsSqlFile(moniker) ? typeof(SqlDocument) : null;
    }

    public IDocument CreateDocument(string moniker, IDocumentData docData)
    {
      return IsSqlFile(moniker) ? new SqlDocument(moniker, docData) : null;
    }

    private static bool IsSqlFile(string moniker)
    {
      return string.Equals(Path.GetExtension(moniker), ".sql", StringComparison.OrdinalIgnoreCase);
    }
  }
}
