using System.Text;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportCommandLineGenerator : BaseCommandLineGenerator
  {
    public SchemaExportCommandLineGenerator(IIocContainer container, ConnectableCommandLineParameters parameters)
      : base(container, parameters)
    {
    }

    public override string MainArgument
    {
      get { return "schemaexport"; }
    }

    protected override void AppendAttributeText(StringBuilder sb, string attributeName)
    {
      SchemaExportCommandLineParameters parameters = Parameters as SchemaExportCommandLineParameters;
      if (attributeName == "outputfile" && parameters != null)
        AppendFormatedAttributeText(sb, attributeName, parameters.OutputFile);
      else if (attributeName == "projectfile" && parameters != null)
        AppendFormatedAttributeText(sb, attributeName, parameters.ProjectFile);
      else
        base.AppendAttributeText(sb, attributeName);
    }
  }
}
