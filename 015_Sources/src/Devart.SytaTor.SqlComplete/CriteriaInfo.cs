namespace Devart.SytaTor.SqlComplete
{
  public class CriteriaInfo
  {
    public CriteriaInfo(string text)
    {
      Text = text;
    }

    public string Text { get; }
  }
}
