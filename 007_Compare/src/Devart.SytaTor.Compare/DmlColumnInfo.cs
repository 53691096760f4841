namespace Devart.SytaTor.Compare
{
  public class DmlColumnInfo
  {
    public DmlColumnInfo(string name)
    {
      Name = name;
    }

    public string Name { get; private set; }
  }
}
