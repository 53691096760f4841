using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonObject : ISchemaComparisonObject
  {
    public SchemaComparisonObject()
    {
      Children = new List<SchemaComparisonObject>();
    }

    public SchemaComparisonObject(string objectType, DbObject source, DbObject target, ComparisonState state)
    {
      ObjectType = objectType;
      Source = source;
      Target = target;
      State = state;
      IncludeInScript = state != ComparisonState.Identical;
      Children = new List<SchemaComparisonObject>();
      ResetOperation();
    }

    public SchemaComparisonObject Owner { get; set; }

    public bool HasChildren
    {
      get { return Children.Count > 0; }
    }

    public string SourceType
    {
      get { return Source != null ? ObjectType : null; }
    }

    public string TargetType
    {
      get { return Target != null ? ObjectType : null; }
    }

    public bool IsModified
    {
      get { return Operation != DefaultOperation; }
    }

    public string ObjectType { get; private set; }

    public bool CustomMapped { get; set; }

    public List<IComparisonObject> MappedSubObjects { get; set; }

    public bool CustomMappedSubObjects { get; set; }

    public void Initialize(DbObject source, DbObject target, bool included)
    {
      ObjectType = source is DbColumn ? "Column" : "Table";
      Source = source;
      Target = target;
      State = target == null ? ComparisonState.Source : ComparisonState.Unknown;
      IncludeInScript = included;
    }

    public string GetSourceObjectFullName(GetFullNamePurpose purpose)
    {
      return Source != null ? Source.FullName : null;
    }

    public string GetTargetObjectFullName(GetFullNamePurpose purpose)
    {
      return Target != null ? Target.FullName : null;
    }

    public string GetObjectFullName(GetFullNamePurpose purpose, IDbObject dbObject, SchemaSynchronizationOptionGroup options, string schemaName)
    {
      if (dbObject == null)
        return null;
      return options != null && !options.UseSchemaNamePrefix ? dbObject.Name : dbObject.FullName;
    }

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

    public SyncActions Operation { get; set; }

    public void ResetOperation()
    {
      Operation = DefaultOperation;
    }

    public static SyncActions GetOperations(SchemaComparisonObject comparisonObject)
    {
      return comparisonObject == null ? SyncActions.None : SyncActions.None | comparisonObject.DefaultOperation;
    }

    public string GetObjectFullName(GetFullNamePurpose purpose, IDbObject dbObject)
    {
      return Owner != null ? Owner.Name + "." + dbObject.Name : dbObject.FullName;
    }

    private SyncActions DefaultOperation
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
