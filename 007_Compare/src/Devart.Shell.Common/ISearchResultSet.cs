namespace Devart.Shell.Common
{
  public interface ISearchResultSet
  {
    int MatchesCount { get; }

    ISearchResult this[int index] { get; }

    void Add(ISearchResult result);
  }
}
