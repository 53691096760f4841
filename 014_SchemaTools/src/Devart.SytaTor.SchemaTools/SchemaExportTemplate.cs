using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportTemplate
  {
    public bool ExportAll { get; set; }

    public string Database { get; set; }

    public string ConnectionString { get; set; }

    public IOptionGroup Options { get; set; }
  }
}
