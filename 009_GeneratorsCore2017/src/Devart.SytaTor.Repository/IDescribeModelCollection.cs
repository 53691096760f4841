namespace Devart.SytaTor.Repository
{
  public interface IDescribeModelCollection
  {
    int Count { get; }

    IDbObjectModel Get<T>(int index);

    void Add(IDbObjectModel model);
  }
}
