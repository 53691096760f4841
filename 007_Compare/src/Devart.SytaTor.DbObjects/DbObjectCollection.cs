namespace Devart.SytaTor.DbObjects
{
  public class DbObjectCollection : IContainerObject
  {
    public DbObjectCollection(string name, IContainerObject owner)
    {
      Name = name;
      Owner = owner;
    }

    public string Name { get; private set; }

    public IContainerObject Owner { get; private set; }

    public override string ToString()
    {
      return Name;
    }
  }
}
