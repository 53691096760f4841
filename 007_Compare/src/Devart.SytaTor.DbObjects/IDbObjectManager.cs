namespace Devart.SytaTor.DbObjects
{
  public interface IDbObjectManager
  {
    string GetObjectId(IDbObject dbObject);

    IDbObject GetObject(string objectId);

    IDbObject CreateObjectByType(string fullName, bool quoted, bool temporary, bool system, object owner, string objectType);
  }
}
