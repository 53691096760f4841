using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Devart.Shell;

namespace Devart.SytaTor.Compare.ConsoleMode
{
  public class CompareCommandLineGenerator : BaseCommandLineGenerator
  {
    public CompareCommandLineGenerator(IIocContainer container, CompareCommandLineParameters parameters)
      : base(container, parameters)
    {
    }

    public new CompareCommandLineParameters Parameters
    {
      get { return (CompareCommandLineParameters)base.Parameters; }
    }

    public override string MainArgument
    {
      get { return Parameters.ComparisonType == ComparisonType.SchemaComparison ? "schemacompare" : "datacompare"; }
    }

    public string GetProviderText(bool isSource)
    {
      IMetadataProvider provider = isSource ? Parameters.SourceProvider : Parameters.TargetProvider;
      StringBuilder sb = new StringBuilder();
      if (provider == null)
        return string.Empty;
      sb.Append(isSource ? "/source" : "/target");
      if (provider.ConnectionSupport != null)
        sb.Append(" connection:\"").Append(provider.ConnectionSupport.ConnectionString.Replace("\"", "\"\"")).Append('"');
      if (!string.IsNullOrEmpty(provider.SchemaName))
        sb.Append(" database:\"").Append(provider.SchemaName).Append('"');
      return sb.ToString();
    }

    protected override void AppendAttributeText(StringBuilder sb, string attributeName)
    {
      CompareCommandLineParameters parameters = Parameters;
      switch (attributeName)
      {
        case "schemacompare":
        case "datacompare":
          if (parameters.NeedAssemblyName)
            sb.Append('"').Append(Assembly.GetEntryAssembly()?.Location ?? "SytaTor.exe").Append('"');
          AppendFormatedAttributeText(sb, attributeName, null);
          break;
        case "source":
        case "target":
          string text = GetProviderText(attributeName == "source");
          if (text.Length > 0)
            sb.Append(sb.Length > 0 ? " " : string.Empty).Append(text);
          break;
        case "compoptions":
          AppendOptionsText(sb, attributeName, parameters.ComparisonOptions, parameters.DefaultComparisonOptions);
          break;
        case "syncoptions":
          AppendOptionsText(sb, attributeName, parameters.SynchronizationOptions, parameters.DefaultSynchronizationOptions);
          break;
        case "compfile":
          AppendFileText(sb, attributeName, parameters.CompFile);
          break;
        case "report":
          AppendFileText(sb, attributeName, parameters.ReportFile);
          break;
        case "reportformat":
          if (!string.IsNullOrEmpty(parameters.ReportFile))
            AppendFormatedAttributeText(sb, attributeName, parameters.ReportOptionGroup.ReportType.ToString().ToLowerInvariant());
          break;
        case "includeobjects":
          if (!string.IsNullOrEmpty(parameters.ReportFile))
            AppendFormatedAttributeText(sb, attributeName, parameters.ReportOptionGroup.IncludeObjects.ToString().ToLowerInvariant());
          break;
        case "filter":
          AppendFileText(sb, attributeName, parameters.ObjectFilterFile);
          break;
        case "log":
          AppendFileText(sb, attributeName, parameters.LogFile);
          break;
        case "sync":
          AppendFormatedAttributeText(sb, attributeName, null);
          break;
        case "syncfile":
          AppendFileText(sb, attributeName, parameters.SyncFile);
          break;
        case "argfile":
          AppendFileText(sb, attributeName, parameters.ArgFile);
          break;
        default:
          base.AppendAttributeText(sb, attributeName);
          break;
      }
    }

    private void AppendFileText(StringBuilder sb, string attributeName, string fileName)
    {
      if (!string.IsNullOrEmpty(fileName))
        AppendFormatedAttributeText(sb, attributeName, fileName);
    }

    private void AppendOptionsText(StringBuilder sb, string attributeName, IOptionGroup options, IOptionGroup defaults)
    {
      if (options == null)
        return;
      List<string> changed = new List<string>();
      foreach (PropertyInfo property in options.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
      {
        if (!options.IsOptionSupported(property.Name))
          continue;
        object value = options.GetValue(property.Name);
        object defaultValue = defaults != null && defaults.IsOptionSupported(property.Name) ? defaults.GetValue(property.Name) : options.GetDefaultValue(property.Name);
        if (!Equals(value, defaultValue))
          changed.Add(property.Name + ":" + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
      }
      if (changed.Count > 0)
        AppendFormatedAttributeText(sb, attributeName, string.Join(";", changed));
    }
  }
}
