using System.Collections.Generic;
using System.IO;
using System.Text;
using Devart.Shell;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
  public abstract class CmdEditorBuilderModel
  {
    protected readonly Dictionary<string, string> attributeDescriptions = new Dictionary<string, string>();

    protected CmdEditorBuilderModel(IIocContainer container, BaseCommandLineParameters parameters)
    {
      Container = container;
      Parameters = parameters;
      AttributesToEnabledStatus = new Dictionary<string, bool>();
      InitializeDescriptions();
    }

    public IIocContainer Container { get; private set; }

    public BaseCommandLineParameters Parameters { get; private set; }

    public IDictionary<string, bool> AttributesToEnabledStatus { get; private set; }

    public abstract string GetCmdText();

    public abstract string GetGeneratorType();

    public string GetAttributeDescription(string attributeKey)
    {
      string description;
      return attributeDescriptions.TryGetValue(attributeKey, out description) ? description : null;
    }

    public void Save(string fileName)
    {
      SaveSeparatedFiles();
      File.WriteAllText(fileName, GetCmdText());
    }

    protected virtual void InitializeDescriptions()
    {
    }

    protected virtual void SaveSeparatedFiles()
    {
    }

    protected void AppendExecute(StringBuilder sb, string syncFile, string databaseName, IDataConnectionSupport connection)
    {
      bool enabled;
      if (string.IsNullOrEmpty(syncFile) || connection == null || !AttributesToEnabledStatus.TryGetValue("execute", out enabled) || !enabled)
        return;
      sb.AppendLine().Append("/execute /connection:\"").Append(connection.ConnectionString).Append("\" /database:\"").Append(databaseName)
        .Append("\" /inputfile:\"").Append(syncFile).Append('"');
      if (AttributesToEnabledStatus.TryGetValue("errorcode", out enabled) && enabled)
        sb.AppendLine().Append("if errorlevel 1 exit /b %errorlevel%");
    }
  }
}
