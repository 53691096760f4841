using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportTemplate
  {
    public bool ExportAll { get; set; }

    public Dictionary<string, List<string>> DatabaseObjects { get; } = new Dictionary<string, List<string>>();

    public string Database { get; set; }

    public string ConnectionString { get; set; }

    public IOptionGroup Options { get; set; }
  }
}
