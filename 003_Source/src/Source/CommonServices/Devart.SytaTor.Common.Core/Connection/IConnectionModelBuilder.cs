namespace Devart.SytaTor
{
  public interface IConnectionModelBuilder
  {
    IConnectionModelBuilder SetConnectionString(string connectionString);

    IDataConnectionModel Build();
  }
}
