/*
 * Exposes the report's IncludeObjects setting as a drop-down. The source lists every
 * ReportIncludeObjects member, each paired with its caption from CompareRes. The key the user
 * selects is written back to the report options through an unboxing cast.
 */
using System;
using System.Collections.ObjectModel;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;
using static Devart.SytaTor.CompareRes;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with report include objects attribute.
  /// </summary>
  internal class ReportIncludeObjectsAttributeEnumerableValueConverter : IAttributeEnumerableValueConverter, IAttributeValueConverter
  {
    #region Public members

    /// <summary>
    /// Returns the boxed enum value, which matches the Key type of the source items.
    /// </summary>
    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((CompareCommandLineParameters)model.Parameters).ReportOptionGroup.IncludeObjects;
    }

    /// <summary>
    /// The value must unbox to ReportIncludeObjects, as each source item's Key does; other types
    /// throw.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((CompareCommandLineParameters)model.Parameters).ReportOptionGroup.IncludeObjects = (ReportIncludeObjects)value;
    }

    /// <summary>
    /// A new collection is built on each call, so the editor gets its own list.
    /// </summary>
    public ObservableCollection<SourceItem> GetEnumerableSource(CmdEditorBuilderModel model)
    {
      ObservableCollection<SourceItem> returnValue = new ObservableCollection<SourceItem>();
      Array enumerationMembers = Enum.GetValues(typeof(ReportIncludeObjects));
      // Enum.GetValues returns the members sorted by their underlying values, so the items appear
      // in that order.
      foreach (ReportIncludeObjects item in enumerationMembers)
      {
        returnValue.Add(new SourceItem { Key = item, Value = GetReportIncludeObjectsText(item) });
      }

      return returnValue;
    }

    /// <summary>
    /// Maps each member to its caption.
    /// </summary>
    private string GetReportIncludeObjectsText(ReportIncludeObjects reportIncludeObjects)
    {
      switch (reportIncludeObjects)
      {
        case ReportIncludeObjects.All:
          return ComparisonCommandLineSettingsEditor_ReportIncludeObjects_All_Text;
        case ReportIncludeObjects.DifferentOnly:
          return ComparisonCommandLineSettingsEditor_ReportIncludeObjects_Diff_Text;
        case ReportIncludeObjects.SelectedForSynchronization:
          return ComparisonCommandLineSettingsEditor_ReportIncludeObjects_SelectForSync_Text;
        case ReportIncludeObjects.FilteredOnly:
          return ComparisonCommandLineSettingsEditor_ReportIncludeObjects_Filtered_Text;
        default:
          // A member with no case here gets a null caption instead of an exception.
          return null;
      }
    }
    #endregion
  }
}
