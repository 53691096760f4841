/*
 * Binds either the source or the target provider of a comparison to the command-line editor; the
 * constructor flag fixes which one. The displayed text comes from a separate parameter object that
 * holds only the comparison type and both providers, rendered by a newly resolved generator.
 * Editing opens the comparison destination form seeded with the current provider. On OK, the new
 * provider is stored in the parameters and the schema map is cleared.
 */
using System;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.Shell;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with destination provider attribute.
  /// </summary>
  public class DestinationAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    /// <summary>
    /// True selects the source provider and false selects the target. The flag is set once in the
    /// constructor.
    /// </summary>
    private bool isSource;

    #region Public members

    public DestinationAttributeDialogValueConverter(bool isSource)
    {
      this.isSource = isSource;
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      // A separate parameter object keeps NeedAssemblyName false for display without changing the
      // model's own parameters.
      CompareCommandLineParameters p = new CompareCommandLineParameters();
      p.ComparisonType = commandLineParameters.ComparisonType;
      p.SourceProvider = commandLineParameters.SourceProvider;
      p.TargetProvider = commandLineParameters.TargetProvider;
      p.NeedAssemblyName = false;

      // Line breaks become spaces so the value fits on one line. Example: the lines "a" and "b"
      // give "a b".
      return model.Container.Resolve<CompareCommandLineGenerator>(model.Container, p).GetProviderText(isSource).Replace(Environment.NewLine, " ").Trim();
    }

    /// <summary>
    /// The cast is direct, so a non-provider value throws, while null clears the provider.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;
      if (isSource)
        commandLineParameters.SourceProvider = (IMetadataProvider)value;
      else
        commandLineParameters.TargetProvider = (IMetadataProvider)value;
    }

    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      DatabaseComparisonDestinationForm destinationForm = model.Container.Resolve<DatabaseComparisonDestinationForm>(model.Container, commandLineParameters.ComparisonType, true);
      IMetadataProvider oldProvider = isSource ? commandLineParameters.SourceProvider : commandLineParameters.TargetProvider;

      destinationForm.Initialize(oldProvider, isSource);

      if (destinationForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // The parameters are updated here, before SetValueToModel runs, from a second GetProvider
        // call.
        newValue = destinationForm.GetProvider();
        if (isSource)
          commandLineParameters.SourceProvider = destinationForm.GetProvider();
        else
        commandLineParameters.TargetProvider = destinationForm.GetProvider();
        // Any schema map is dropped whenever either provider is changed through this dialog.
        commandLineParameters.SchemasMap = null;

        return true;
      }
      else
      {
        // Cancelling leaves the parameters unchanged.
        newValue = null;
        return false;
      }
    }
    #endregion
  }
}
