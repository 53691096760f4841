namespace Devart.SytaTor.DbObjects
{
  public abstract class DbObject : IDbObject
  {
    public string Name { get; set; }

    public string ValidName
    {
      get { return Name; }
    }

    public IDataConnectionSupport ConnectionSupport { get; set; }
  }
}
