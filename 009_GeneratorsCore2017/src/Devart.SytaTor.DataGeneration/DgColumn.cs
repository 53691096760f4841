namespace Devart.SytaTor.DataGeneration
{
  public class DgColumn
  {
    public DgColumnType DataType { get; private set; }

    public bool IsAutoIncrement { get; private set; }
  }
}
