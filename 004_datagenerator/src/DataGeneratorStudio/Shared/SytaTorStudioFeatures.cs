/*
 * Lists the feature names the data-generator shell enables, added after the shared shell's own
 * features. The two RegisterMiniToolFeatures calls let LanguageService and SqlComplete insert
 * their own entries at that point in the list.
 */
#region Usings

using Devart.SytaTor.Features;
using Devart.Shell;

#endregion

namespace bb
{
  internal class FeatureRegistry
  {
    /// <summary>
    /// Names are added one by one in the order shown, as plain strings spelled exactly as written,
    /// including SettingsManagment. Any check by feature name has to use the same spelling.
    /// </summary>
    public static void RegisterFeatures(IFeaturesContainer container)
    {
      container.AddFeature("RecentFiles");

      container.AddFeature("AdvancedTextEditorOptions");
      container.AddFeature("SettingsManagment");
      container.AddFeature("SettingsManagmentToolbars");
      container.AddFeature("DocumentsCategories");
      container.AddFeature("DocumentCategoriesOptions");
      container.AddFeature("ConnectionCategoryModule");
      container.AddFeature("ImportLegacyCategories");
      container.AddFeature("ConnectionManager");
      container.AddFeature("CommonServicesModule");
      container.AddFeature("Provider");
      container.AddFeature("DataComparer");
      container.AddFeature("DataGeneratorCmd");
      container.AddFeature("DataGenerator");
      container.AddFeature("QueryExecutionOptions");
      container.AddFeature("AzureAuthenticationProviderSupport");
      container.AddFeature("DataEditorModule");
      container.AddFeature("DataGrid");
      container.AddFeature("DocumentOutline");
      LanguageService.RegisterMiniToolFeatures(container);
      SqlComplete.RegisterMiniToolFeatures(container);
      container.AddFeature("DataComparerCustomQuery");
      container.AddFeature("ExecutionHistory");
      container.AddFeature("SytaTorStudioOptionsPage");
      container.AddFeature("ExtendedDisplayInterval");
      container.AddFeature("ExecuteScriptCmd");
      container.AddFeature("ExecuteScript");
      container.AddFeature("DevopsSupport");
    }
  }
}
