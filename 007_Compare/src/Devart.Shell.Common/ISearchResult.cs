namespace Devart.Shell.Common
{
  public interface ISearchResult
  {
    string Moniker { get; set; }

    string Description { get; set; }

    string MatchTextLine { get; set; }
  }
}
