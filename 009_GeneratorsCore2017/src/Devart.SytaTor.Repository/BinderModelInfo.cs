namespace Devart.SytaTor.Repository
{
  public class BinderModelInfo
  {
    public BinderModelInfo(IDbObjectModel model)
    {
      Model = model;
    }

    public IDbObjectModel Model { get; private set; }

    public IDbObjectModel ParentModel { get; set; }

    public BindStatus Status { get; set; }
  }
}
