namespace Devart.SytaTor.DbObjects
{
  public abstract class DbObject : IDbObject, Compare.IConnectionProvider
  {
    public string Name { get; set; }

    public string Owner { get; set; }

    public string SchemaName
    {
      get { return Owner; }
    }

    public string GetNameWithSchema()
    {
      return string.IsNullOrEmpty(Owner) ? Name : Owner + "." + Name;
    }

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
      get
      {
        System.Type type = GetType();
        while (type.Namespace != typeof(DbObject).Namespace)
          type = type.BaseType;
        return type.Name.Substring(2);
      }
    }

    public DbObjectLocation Location { get; set; }

    public virtual void CopyTo(DbObject target, bool copyChildren)
    {
      target.Name = Name;
      target.Owner = Owner;
      target.ConnectionSupport = ConnectionSupport;
      target.Location = Location;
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
