namespace Devart.SytaTor.DeclarationRepository.SqlServer
{
  using System;
  using Devart.Shell.Common;

  public class SqlServerTypesTree : IServerTypesTree
  {
    private static readonly BitSet tableSourceTypes = DeclarationType.Table | DeclarationType.View | DeclarationType.TableValuedFunction
      | DeclarationType.BuiltInTableFunction | DeclarationType.Synonym | DeclarationType.CteTable | DeclarationType.Alias
      | DeclarationType.DmlAlias | DeclarationType.UnnamedQuery;

    public SqlServerTypesTree()
    {
      TypesTreeNode schema = new TypesTreeNode(DbObjectType.Schema,
        new TypesTreeNode(DbObjectType.Table, new TypesTreeNode(DbObjectType.Column), new TypesTreeNode(DbObjectType.Index),
          new TypesTreeNode(DbObjectType.Trigger), new TypesTreeNode(DbObjectType.CheckConstraint), new TypesTreeNode(DbObjectType.ForeignKey),
          new TypesTreeNode(DbObjectType.Statistic)),
        new TypesTreeNode(DbObjectType.View, new TypesTreeNode(DbObjectType.Column), new TypesTreeNode(DbObjectType.Index)),
        new TypesTreeNode(DbObjectType.TableValuedFunction, new TypesTreeNode(DbObjectType.Column)),
        new TypesTreeNode(DbObjectType.Function), new TypesTreeNode(DbObjectType.Procedure), new TypesTreeNode(DbObjectType.Synonym),
        new TypesTreeNode(DbObjectType.Sequence), new TypesTreeNode(DbObjectType.UserDataType), new TypesTreeNode(DbObjectType.UserTableType),
        new TypesTreeNode(DbObjectType.ClrDataType), new TypesTreeNode(DbObjectType.XmlSchemaCollection), new TypesTreeNode(DbObjectType.Default),
        new TypesTreeNode(DbObjectType.Rule), new TypesTreeNode(DbObjectType.Queue), new TypesTreeNode(DbObjectType.MappedStoredRoutine),
        new TypesTreeNode(DbObjectType.MappedTableValuedFunction));
      TypesTreeNode database = new TypesTreeNode(DbObjectType.Database, schema, new TypesTreeNode(DbObjectType.User), new TypesTreeNode(DbObjectType.Role),
        new TypesTreeNode(DbObjectType.ApplicationRole), new TypesTreeNode(DbObjectType.Assembly), new TypesTreeNode(DbObjectType.FileGroup),
        new TypesTreeNode(DbObjectType.PartitionFunction), new TypesTreeNode(DbObjectType.PartitionScheme), new TypesTreeNode(DbObjectType.DdlTrigger));
      Root = new TypesTreeNode(DbObjectType.Unknown,
        new TypesTreeNode(DbObjectType.Server, database, new TypesTreeNode(DbObjectType.Login), new TypesTreeNode(DbObjectType.LinkedServer), new TypesTreeNode(DbObjectType.Endpoint)),
        new TypesTreeNode(DbObjectType.LinkedServer, database));
    }

    public TypesTreeNode Root { get; }

    public BitSet TableSourceTypes
    {
      get { return tableSourceTypes; }
    }

    public bool IsTableSource(IDeclaration declaration)
    {
      if (tableSourceTypes.Contains(declaration.Type))
        return true;
      ITypedDeclaration typed = declaration as ITypedDeclaration;
      return (declaration.Type == DeclarationType.Variable || declaration.Type == DeclarationType.Parameter) && typed != null
        && typed.DataTypeInfo != null && string.Equals(typed.DataTypeInfo.Name, "table", StringComparison.OrdinalIgnoreCase);
    }
  }
}
