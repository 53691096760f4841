using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonObject
  {
    public SchemaComparisonObject(string objectType, DbObject source, DbObject target, ComparisonState state)
    {
      ObjectType = objectType;
      Source = source;
      Target = target;
      State = state;
      Include = state != ComparisonState.Identical;
      Children = new List<SchemaComparisonObject>();
    }

    public string ObjectType { get; private set; }

    public DbObject Source { get; private set; }

    public DbObject Target { get; private set; }

    public string Name
    {
      get { return (Source ?? Target).Name; }
    }

    public ComparisonState State { get; private set; }

    public bool Include { get; set; }

    public List<SchemaComparisonObject> Children { get; private set; }

    public SyncActions Operation
    {
      get
      {
        switch (State)
        {
          case ComparisonState.Source:
            return SyncActions.Create;
          case ComparisonState.Target:
            return SyncActions.Delete;
          case ComparisonState.Different:
            return SyncActions.Update;
          default:
            return SyncActions.None;
        }
      }
    }
  }
}
