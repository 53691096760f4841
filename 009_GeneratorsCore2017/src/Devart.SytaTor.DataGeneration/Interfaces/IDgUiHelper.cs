using Devart.SytaTor.DataGeneration.Generators;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgUiHelper
  {
    string TooltipProviderDatabase { get; }

    string OptionsPageDescription { get; }

    string DescribeDatabaseText { get; }

    string ArrowButtonHint { get; }

    bool IsEmptyStringSupported { get; }

    string SqlQueryWelcomeMessage { get; }

    string GetDestinationServerName(IDataConnection connection);

    string DatabaseNameToString(DgDatabaseName databaseName);

    string GetDgCategoryDescription(GeneratorCategory category);
  }
}
