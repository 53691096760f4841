namespace Devart.Shell
{
  public interface ITextSearchProvider
  {
    int ItemCount { get; }

    ITextSearchProvider NextTarget { get; }

    ITextSearchProvider SearchTarget { get; }
  }
}
