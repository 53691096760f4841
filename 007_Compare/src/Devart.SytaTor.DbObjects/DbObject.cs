namespace Devart.SytaTor.DbObjects
{
  public abstract class DbObject : IDbObject
  {
    public string Name { get; set; }

    public string Owner { get; set; }

    public string FullName
    {
      get { return string.IsNullOrEmpty(Owner) ? Name : Owner + "." + Name; }
    }

    public string ValidName
    {
      get { return Name; }
    }

    public IDataConnectionSupport ConnectionSupport { get; set; }

    public virtual string ObjectType
    {
      get { return GetType().Name; }
    }

    public virtual IDbObject CloneTo(IDbObject parent)
    {
      return (IDbObject)MemberwiseClone();
    }

    public virtual string GetAlterText(IDbObject target, object options)
    {
      throw new System.NotSupportedException(string.Format("{0} {1} is read without its definition and can't be scripted.", GetType().Name, Name));
    }
  }
}
