using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public class ListModelCollection : IDescribeModelCollection
  {
    private readonly List<IDbObjectModel> models = new List<IDbObjectModel>();

    public int Count
    {
      get { return models.Count; }
    }

    public IDbObjectModel Get<T>(int index)
    {
      return models[index];
    }

    public void Add(IDbObjectModel model)
    {
      models.Add(model);
    }
  }
}
