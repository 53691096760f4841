using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonObject : ISchemaComparisonObject
  {
    public SchemaComparisonObject(string objectType, DbObject source, DbObject target, ComparisonState state)
    {
      ObjectType = objectType;
      Source = source;
      Target = target;
      State = state;
      IncludeInScript = state != ComparisonState.Identical;
      Children = new List<SchemaComparisonObject>();
    }

    public string ObjectType { get; private set; }

    public DbObject Source { get; private set; }

    public DbObject Target { get; private set; }

    IDbObject IComparisonObject.Source
    {
      get { return Source; }
    }

    IDbObject IComparisonObject.Target
    {
      get { return Target; }
    }

    public bool Unmapped
    {
      get { return Source == null || Target == null; }
    }

    public bool IncludeInComparison
    {
      get { return IncludeInScript; }
      set { IncludeInScript = value; }
    }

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

    public bool AllowToggleOperation
    {
      get { return State != ComparisonState.Identical; }
    }

    public string WarningMessage { get; set; }

    public bool IncludedAsDependency { get; set; }

    public bool ExcludedByFilter { get; set; }

    public bool CanIncludeInScript
    {
      get { return IncludeInScript && AllowToggleOperation; }
    }

    public bool IncludeInScriptByDefault
    {
      get { return State != ComparisonState.Identical; }
    }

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
