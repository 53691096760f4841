namespace Devart.SytaTor.Compare
{
  public class CollationInfo
  {
    public CollationInfo(string name, string charset, bool caseSensitive)
    {
      Name = name;
      Charset = charset;
      CaseSensitive = caseSensitive;
    }

    public string Name { get; private set; }

    public string Charset { get; private set; }

    public bool CaseSensitive { get; private set; }
  }
}
