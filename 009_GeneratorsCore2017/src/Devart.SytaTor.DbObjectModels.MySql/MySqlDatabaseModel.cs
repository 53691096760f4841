using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.MySql
{
  public class MySqlDatabaseModel : DbObjectModel
  {
    public MySqlDatabaseModel(ObjectModelName name, ILocation location)
      : base(name, location)
    {
      string database;
      if (name.Parts.TryGetValue("Database", out database))
        Name = database;
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Database; }
    }
  }
}
