namespace Devart.Shell.Common
{
  public interface ISearchResult
  {
    string Moniker { get; set; }

    string Description { get; set; }

    string MatchTextLine { get; set; }

    string LocationInfo { get; set; }

    string DocumentView { get; }

    System.Guid EditorFactoryId { get; }

    Devart.Shell.SearchResultState State { get; set; }

    ISearchable Target { get; }

    string TempFileName { get; set; }
  }
}
