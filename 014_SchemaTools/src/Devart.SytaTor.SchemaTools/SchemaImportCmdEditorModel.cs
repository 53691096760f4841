using System.Collections.Generic;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaImportCmdEditorModel
  {
    private readonly SchemaImportCommandLineGenerator generator;

    public SchemaImportCmdEditorModel(IIocContainer container, ExecuteCommandLineParameters parameters)
    {
      Parameters = parameters;
      generator = container.Resolve<SchemaImportCommandLineGenerator>(container, parameters);
      AttributesToEnabledStatus = new Dictionary<string, bool>
      {
        { "connection", parameters.Connection != null },
        { "database", !string.IsNullOrEmpty(parameters.DatabaseName) },
        { "inputfile", !string.IsNullOrEmpty(parameters.InputFile) },
        { "encoding", parameters.Encoding != null },
        { "zippassword", !string.IsNullOrEmpty(parameters.ZipPassword) }
      };
    }

    public ExecuteCommandLineParameters Parameters { get; private set; }

    public IDictionary<string, bool> AttributesToEnabledStatus { get; private set; }

    public virtual string GetGeneratorType()
    {
      return "SchemaImport";
    }

    public virtual string GetCmdText()
    {
      List<string> tokens = new List<string> { generator.MainArgument };
      tokens.AddRange(AttributesToEnabledStatus.Where(a => a.Value).Select(a => a.Key));
      return generator.GetCommandLineText(tokens);
    }
  }
}
