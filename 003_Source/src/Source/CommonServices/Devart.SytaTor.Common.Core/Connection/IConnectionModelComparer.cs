namespace Devart.SytaTor
{
  public interface IConnectionModelComparer
  {
    bool CompareServer(IDataConnectionModel first, IDataConnectionModel second);
  }
}
