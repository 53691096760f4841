using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public abstract class SchemaExport
  {
    public ScriptConnectionSupport ConnectionSupport { get; set; }

    public string DatabaseName { get; set; }

    public IOptionGroup Options { get; set; }

    public SchemaExportTemplate SchemaExportTemplate { get; set; }

    public abstract void Export(TextWriter writer);
  }
}
