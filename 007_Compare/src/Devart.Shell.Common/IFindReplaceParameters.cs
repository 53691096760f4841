namespace Devart.Shell.Common
{
  public interface IFindReplaceParameters
  {
    string FindWhat { get; }

    bool MatchCase { get; }
  }
}
