namespace Devart.SytaTor.Compare
{
  public class DmlParameters
  {
    public DmlParameters(string tableName)
    {
      TableName = tableName;
    }

    public string TableName { get; private set; }

    public bool EnforceDeleteStatement { get; set; }
  }
}
