using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.SchemaTools;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
  public class SchemaExportCmdEditorBuilderModel
  {
    private readonly SchemaExportCommandLineGenerator generator;

    public SchemaExportCmdEditorBuilderModel(IIocContainer container, SchemaExportCommandLineParameters parameters)
    {
      Parameters = parameters;
      generator = container.Resolve<SchemaExportCommandLineGenerator>(container, parameters);
      AttributesToEnabledStatus = new Dictionary<string, bool>
      {
        { "connection", parameters.Connection != null },
        { "database", !string.IsNullOrEmpty(parameters.DatabaseName) },
        { "outputfile", !string.IsNullOrEmpty(parameters.OutputFile) },
        { "projectfile", !string.IsNullOrEmpty(parameters.ProjectFile) }
      };
    }

    public SchemaExportCommandLineParameters Parameters { get; private set; }

    public IDictionary<string, bool> AttributesToEnabledStatus { get; private set; }

    public virtual string GetGeneratorType()
    {
      return "SchemaExport";
    }

    public virtual string GetCmdText()
    {
      List<string> tokens = new List<string> { generator.MainArgument };
      tokens.AddRange(AttributesToEnabledStatus.Where(a => a.Value).Select(a => a.Key));
      return generator.GetCommandLineText(tokens);
    }
  }
}
