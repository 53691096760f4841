/*
 * Binds either the comparison or the synchronization options to the command-line editor; the
 * constructor flag fixes which group. The displayed value is the generator's text for a single
 * compoptions or syncoptions key, rendered from a copy of the parameters. Editing opens the
 * options form on a clone of the current group, with a context built from the parameters. The OK
 * result is handed back so SetValueToModel can store it.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.Shell;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with comparison / synchronization options attribute.
  /// </summary>
  public class OptionsAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    /// <summary>
    /// True selects comparison options and false selects synchronization options.
    /// </summary>
    private bool isComparisonOption;
    #region Public members

    public OptionsAttributeDialogValueConverter(bool isComparisonOption)
    {
      this.isComparisonOption = isComparisonOption;
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      List<string> text = new List<string>();
      // Only one key is rendered, so the text covers just the selected option group.
      text.Add(isComparisonOption ? "compoptions" : "syncoptions");

      // Copies only the option and provider fields, with NeedAssemblyName false, so display leaves
      // the model's parameters unchanged.
      CompareCommandLineParameters p = new CompareCommandLineParameters
      {
        ComparisonType = commandLineParameters.ComparisonType,
        DefaultComparisonOptions = commandLineParameters.DefaultComparisonOptions,
        DefaultSynchronizationOptions = commandLineParameters.DefaultSynchronizationOptions,
        ComparisonOptions = commandLineParameters.ComparisonOptions,
        SynchronizationOptions = commandLineParameters.SynchronizationOptions,
        SourceProvider = commandLineParameters.SourceProvider,
        TargetProvider = commandLineParameters.TargetProvider,
        NeedAssemblyName = false
      };

      // Example: a two-line option text becomes one line joined by a space, with outer spaces
      // trimmed.
      return model.Container.Resolve<CompareCommandLineGenerator>(model.Container, p).GetCommandLineText(text).Replace(Environment.NewLine, " ").Trim();
    }

    /// <summary>
    /// The as cast turns any value that is not an IOptionGroup into a null group.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;
      if (isComparisonOption)
        commandLineParameters.ComparisonOptions = value as IOptionGroup;
      else
        commandLineParameters.SynchronizationOptions = value as IOptionGroup;
    }

    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      IOptionGroup current = isComparisonOption ? commandLineParameters.ComparisonOptions : commandLineParameters.SynchronizationOptions;
      object context = CompareCommandLineUtils.GetContext(model.Container, commandLineParameters, isComparisonOption);
      // The form edits a clone, so cancelling leaves the current group untouched. The group must
      // implement ICloneable, or the cast throws.
      DatabaseComparisonOptionsForm optionsForm = new DatabaseComparisonOptionsForm((IOptionGroup)((ICloneable)current).Clone(), context);

      if (optionsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // The parameters are not written here. The edited group reaches the model only through
        // SetValueToModel.
        newValue = optionsForm.Options;
        return true;
      }
      else
      {
        newValue = null;
        return false;
      }
    }
    #endregion
  }
}
