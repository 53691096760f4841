/*
 * Lets the user choose a saved comparison project file, then loads it to fill the command-line
 * parameters. The open-file dialog's filter depends on the comparison type. The chosen file is
 * read as XML and deserialized into a schema or data comparison resolved from the model's
 * container. Its source and target providers and a clone of its options are then copied into the
 * parameters. Any failure while loading makes the method return false.
 */
using System;
using System.IO;
using System.Xml;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.Shell;
using static Devart.SytaTor.CompareSR;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with comparison / synchronization project file attribute.
  /// </summary>
  public class CompareProjectFileAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    #region Public members

    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      // newValue holds the chosen path. The scomp filter is used only for SchemaComparison; every
      // other type gets the dcomp filter.
      bool result = CmdSettingsEditorUtils.GetOpenFileDialogValue(out newValue, commandLineParameters.CompFile, GetFilterText(commandLineParameters.ComparisonType));
      string fileName = (string)newValue;

      if (result)
      {
        XmlTextReader reader = null;
        try
        {
          reader = new XmlTextReader(fileName, new StreamReader(fileName));
          // A null resolver stops the reader from fetching external resources the document refers
          // to.
          reader.XmlResolver = null;
          reader.WhitespaceHandling = WhitespaceHandling.None;
          string dummy1 = string.Empty;
          string dummy2 = string.Empty;

          IStorageComparison storageComparison;
          CompareSerializer compareSerializer;
          // The comparison object and its serializer must belong to the same kind. Any type other
          // than SchemaComparison is handled as a data comparison.
          if (commandLineParameters.ComparisonType == ComparisonType.SchemaComparison)
          {
            storageComparison = model.Container.Resolve<ISchemaComparison>();
            compareSerializer = model.Container.Resolve<SchemaCompareSerializer>();
          }
          else
          {
            storageComparison = model.Container.Resolve<IDataComparison>(); 
            compareSerializer = model.Container.Resolve<DataCompareSerializer>();
          }

          // The deserialized project is loaded into storageComparison, which the following lines
          // read providers and options from.
          compareSerializer.Deserialize(reader, new CompareSerializationSettings(storageComparison, null, null, null)
          {
            Moniker = fileName,
            SorceFolderPath = dummy1,
            TargetFolderPath = dummy2
          });

          commandLineParameters.TargetProvider = storageComparison.TargetProvider;
          commandLineParameters.SourceProvider = storageComparison.SourceProvider;

          // The options are cloned so the parameters hold their own copy. If the clone is not a
          // ComparisonOptionsContainer, the casts throw and the catch below turns the result into
          // false.
          object clonedOptions = ((ICloneable)storageComparison.Options).Clone();
          {
            commandLineParameters.DefaultComparisonOptions = ((ComparisonOptionsContainer)clonedOptions).ComparisonOptions;
            commandLineParameters.DefaultSynchronizationOptions = ((ComparisonOptionsContainer)clonedOptions).SynchronizationOptions;
          }
        }
        catch (Exception)
        {
          // Any exception, such as unreadable XML, makes the method report no value. newValue
          // still holds the chosen path, and provider fields already assigned above stay assigned.
          result = false;
        }
        finally
        {
          // Runs on success and on failure. reader is null only when its construction threw.
          if (reader != null)
            reader.Close();
        }
      }

      return result;
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((CompareCommandLineParameters)model.Parameters).CompFile;
    }

    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((CompareCommandLineParameters)model.Parameters).CompFile = value as string;
    }

    /// <summary>
    /// Example: SchemaComparison gives ScompFileFilter, and DataComparison gives DcompFileFilter.
    /// </summary>
    private string GetFilterText(ComparisonType type)
    {
      return type == ComparisonType.SchemaComparison ? ScompFileFilter : DcompFileFilter;
    }
    #endregion
  }
}
