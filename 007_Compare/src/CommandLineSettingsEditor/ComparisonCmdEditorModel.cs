/*
 * Builds the text of a command file for schema or data comparison from the attributes enabled in
 * the editor and the comparison parameters. The text itself comes from a
 * CompareCommandLineGenerator resolved with the same container and parameters object, so later
 * edits to the parameters appear in the output. When argfile is enabled, the visible command line
 * only refers to the arguments file, and SaveSeparatedFiles writes the full argument set into that
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.Shell;
using static Devart.SytaTor.CompareSR;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with model of cmd file generator for comparison service.
  /// </summary>
  public class ComparisonCmdEditorModel : CmdEditorBuilderModel
  {
    public CompareCommandLineGenerator CommandLineGenerator;

    public ComparisonCmdEditorModel(IIocContainer container, CompareCommandLineParameters parameters)
      : base(container, parameters)
    {
      // The generator shares this model's parameters object rather than a copy.
      CommandLineGenerator = container.Resolve<CompareCommandLineGenerator>(container, parameters);
    }

    #region Public members

    public override string GetCmdText()
    {
      CompareCommandLineParameters parameters = (CompareCommandLineParameters)Parameters;
      List<string> commandLineParameters = new List<string>();
      StringBuilder sb = new StringBuilder();

      // When argfile is on, only the enabled argfile and PowerShell keys pass the filter, and no
      // comparison verb is added.
      if (AttributesToEnabledStatus["argfile"])
      {
        commandLineParameters.AddRange(AttributesToEnabledStatus.Where(el => el.Value && el.Key != "pause" && el.Key != "execute" &&
          el.Key != "errorcode" && (el.Key == "argfile" || el.Key == "PowerShell")).Select(el => el.Key));
      }
      else
      {
        // Example: a data comparison with compoptions and pause enabled yields the list
        // datacompare, compoptions. The pause command is appended separately at the end.
        commandLineParameters.Add(parameters.ComparisonType == ComparisonType.SchemaComparison ? "schemacompare" : "datacompare");
        commandLineParameters.AddRange(AttributesToEnabledStatus.Where(el => el.Value && el.Key != "pause" && el.Key != "execute" &&
          el.Key != "errorcode" && el.Key != "argfile")
          .Select(el => el.Key));
      }

      sb.Append(CommandLineGenerator.GetCommandLineText(commandLineParameters));

      // AppendExecute is called only when the target is a database provider, because it needs that
      // provider's schema name and connection.
      DatabaseMetadataProvider targetMetadataProvider = parameters.TargetProvider as DatabaseMetadataProvider;
      if (targetMetadataProvider != null)
        AppendExecute(sb, parameters.SyncFile, targetMetadataProvider.SchemaName, targetMetadataProvider.ConnectionSupport);

      // pause always goes on its own final line.
      if (AttributesToEnabledStatus["pause"])
        sb.AppendLine().Append("pause");

      return sb.ToString();
    }

    public override string GetGeneratorType()
    {
      return "Comparison";
    }
    #endregion
    #region Protected members

    /// <summary>
    /// Adds descriptions for the comparison-specific keys on top of the base set. Add throws if the
    /// base already registered any of these keys.
    /// </summary>
    protected override void InitializeDescriptions()
    {
      base.InitializeDescriptions();

      attributeDescriptions.Add("compoptions", ComparisonCommandLineSettingsEditor_ComparisonOptionsDescription);
      attributeDescriptions.Add("syncoptions", ComparisonCommandLineSettingsEditor_Synchronization);
      attributeDescriptions.Add("syncfile", ComparisonCommandLineSettingsEditor_SynchronizationFile);
      attributeDescriptions.Add("argfile", ComparisonCommandLineSettingsEditor_ArgumentsFileDescription);
    }

    /// <summary>
    /// Writes the arguments file. NeedAssemblyName is false while the file text is generated and is
    /// set back to true at the end.
    /// </summary>
    protected override void SaveSeparatedFiles()
    {
      Parameters.NeedAssemblyName = false;
      CompareCommandLineParameters parameters = (CompareCommandLineParameters)Parameters;

      // Nothing is written when argfile is disabled or has no path.
      if (AttributesToEnabledStatus["argfile"] && !string.IsNullOrEmpty(parameters.ArgFile))
      {
        List<string> commandLineParameters = new List<string>();

        commandLineParameters.Add(parameters.ComparisonType == ComparisonType.SchemaComparison ? "schemacompare" : "datacompare");
        // Unlike GetCmdText, this list keeps pause, execute and errorcode. Only argfile itself is
        // left out.
        commandLineParameters.AddRange(AttributesToEnabledStatus.Where(el => el.Value && el.Key != "argfile").Select(el => el.Key));

        string text = CommandLineGenerator.GetCommandLineText(commandLineParameters);
        // The false argument overwrites an existing file instead of appending to it.
        using (StreamWriter writer = new StreamWriter(parameters.ArgFile, false))
          writer.WriteLine(text);
      }

      Parameters.NeedAssemblyName = true;
    }
    #endregion
  }
}
