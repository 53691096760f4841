namespace Devart.SytaTor
{
  public interface ICompletionItem
  {
    string Text { get; }

    int Priority { get; }
  }
}
