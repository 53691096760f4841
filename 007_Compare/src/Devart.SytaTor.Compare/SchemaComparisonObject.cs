using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonObject : IComparisonObject
  {
    public SchemaComparisonObject(string objectType, DbObject source, DbObject target, ComparisonState state)
    {
      ObjectType = objectType;
      Source = source;
      Target = target;
      State = state;
      IncludeInScript = state != ComparisonState.Identical;
      IncludeInComparison = true;
      Children = new List<SchemaComparisonObject>();
    }

    public string ObjectType { get; private set; }

    public DbObject Source { get; private set; }

    public DbObject Target { get; private set; }

    public string Name
    {
      get { return (Source ?? Target).Name; }
    }

    public string Moniker
    {
      get { return Name; }
    }

    public string TargetName
    {
      get { return Target != null ? Target.Name : Source.Name; }
    }

    public IList<string> ColumnNames
    {
      get { return Children.Select(c => c.Name).ToList(); }
    }

    public ComparisonState State { get; private set; }

    public bool IncludeInScript { get; set; }

    public bool IncludeInComparison { get; set; }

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
