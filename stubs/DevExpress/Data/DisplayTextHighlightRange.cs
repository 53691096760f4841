// Stand-in for DevExpress.Data.DisplayTextHighlightRange (DevExpress is not served): a matched part of a display text.
namespace DevExpress.Data
{
  public struct DisplayTextHighlightRange
  {
    public DisplayTextHighlightRange(int start, int length)
    {
      Start = start;
      Length = length;
    }

    public int Start { get; private set; }

    public int Length { get; private set; }
  }
}
