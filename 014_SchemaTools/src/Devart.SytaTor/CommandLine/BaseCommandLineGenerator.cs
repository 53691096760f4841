using System.Collections.Generic;
using System.Text;
using Devart.Shell;

namespace Devart.SytaTor
{
  public abstract class BaseCommandLineGenerator
  {
    protected BaseCommandLineGenerator(IIocContainer container, BaseCommandLineParameters parameters)
    {
      Container = container;
      Parameters = parameters;
    }

    public IIocContainer Container { get; private set; }

    public BaseCommandLineParameters Parameters { get; private set; }

    public abstract string MainArgument { get; }

    public string GetCommandLineText(IEnumerable<string> attributeNames)
    {
      StringBuilder sb = new StringBuilder();
      foreach (string attributeName in attributeNames)
        AppendAttributeText(sb, attributeName);
      return sb.ToString();
    }

    protected virtual void AppendAttributeText(StringBuilder sb, string attributeName)
    {
      ConnectableCommandLineParameters parameters = Parameters as ConnectableCommandLineParameters;
      if (attributeName == MainArgument)
        AppendFormatedAttributeText(sb, attributeName, null);
      else if (attributeName == "connection" && parameters != null && parameters.Connection != null)
        AppendFormatedAttributeText(sb, attributeName, parameters.Connection.ConnectionString);
      else if (attributeName == "database" && parameters != null)
        AppendFormatedAttributeText(sb, attributeName, parameters.DatabaseName);
      else if (attributeName == "password" && parameters != null && !string.IsNullOrEmpty(parameters.Password))
        AppendFormatedAttributeText(sb, attributeName, parameters.Password);
    }

    protected void AppendFormatedAttributeText(StringBuilder sb, string attributeName, string value)
    {
      AppendFormatedAttributeText(sb, attributeName, value, false, false, false);
    }

    protected void AppendFormatedAttributeText(StringBuilder sb, string attributeName, string value, bool isFile, bool omitIfEmpty, bool omitValue)
    {
      if (omitIfEmpty && string.IsNullOrEmpty(value))
        return;
      if (omitValue)
        value = null;
      else if (isFile && !string.IsNullOrEmpty(value))
        value = System.IO.Path.GetFullPath(value);
      if (sb.Length > 0)
        sb.Append(' ');
      sb.Append('/').Append(attributeName);
      if (value != null)
        sb.Append(":\"").Append(value.Replace("\"", "\"\"")).Append('"');
    }

    protected void AppendFileAttributeText(StringBuilder sb, string attributeName)
    {
      AppendFormatedAttributeText(sb, attributeName, GetFileAttributeValue(attributeName), true, true, false);
    }

    protected virtual string GetFileAttributeValue(string optionName)
    {
      return null;
    }
  }
}
