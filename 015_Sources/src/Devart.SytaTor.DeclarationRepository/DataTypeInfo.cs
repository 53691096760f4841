namespace Devart.SytaTor.DeclarationRepository
{
  public class DataTypeInfo
  {
    public DataTypeInfo(string name)
    {
      Name = name;
    }

    public string Name { get; }
  }
}
