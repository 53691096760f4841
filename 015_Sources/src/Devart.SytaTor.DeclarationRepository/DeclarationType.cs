namespace Devart.SytaTor.DeclarationRepository
{
  using Devart.Shell.Common;

  public static class DeclarationType
  {
    public static readonly BitSet None = new BitSet(0, 0);

    public static readonly BitSet Server = new BitSet(1UL << 0, 0);
    public static readonly BitSet LinkedServer = new BitSet(1UL << 1, 0);
    public static readonly BitSet Database = new BitSet(1UL << 2, 0);
    public static readonly BitSet Schema = new BitSet(1UL << 3, 0);
    public static readonly BitSet Table = new BitSet(1UL << 4, 0);
    public static readonly BitSet View = new BitSet(1UL << 5, 0);
    public static readonly BitSet Column = new BitSet(1UL << 6, 0);
    public static readonly BitSet Function = new BitSet(1UL << 7, 0);
    public static readonly BitSet TableValuedFunction = new BitSet(1UL << 8, 0);
    public static readonly BitSet Procedure = new BitSet(1UL << 9, 0);
    public static readonly BitSet Synonym = new BitSet(1UL << 10, 0);
    public static readonly BitSet Sequence = new BitSet(1UL << 11, 0);
    public static readonly BitSet UserDataType = new BitSet(1UL << 12, 0);
    public static readonly BitSet UserTableType = new BitSet(1UL << 13, 0);
    public static readonly BitSet ClrDataType = new BitSet(1UL << 14, 0);
    public static readonly BitSet XmlSchemaCollection = new BitSet(1UL << 15, 0);
    public static readonly BitSet Trigger = new BitSet(1UL << 16, 0);
    public static readonly BitSet DdlTrigger = new BitSet(1UL << 17, 0);
    public static readonly BitSet Index = new BitSet(1UL << 18, 0);
    public static readonly BitSet Statistic = new BitSet(1UL << 19, 0);
    public static readonly BitSet CheckConstraint = new BitSet(1UL << 20, 0);
    public static readonly BitSet ForeignKey = new BitSet(1UL << 21, 0);
    public static readonly BitSet Default = new BitSet(1UL << 22, 0);
    public static readonly BitSet Rule = new BitSet(1UL << 23, 0);
    public static readonly BitSet Queue = new BitSet(1UL << 24, 0);
    public static readonly BitSet User = new BitSet(1UL << 25, 0);
    public static readonly BitSet Role = new BitSet(1UL << 26, 0);
    public static readonly BitSet ApplicationRole = new BitSet(1UL << 27, 0);
    public static readonly BitSet Login = new BitSet(1UL << 28, 0);
    public static readonly BitSet Assembly = new BitSet(1UL << 29, 0);
    public static readonly BitSet AsymmetricKey = new BitSet(1UL << 30, 0);
    public static readonly BitSet SymmetricKey = new BitSet(1UL << 31, 0);
    public static readonly BitSet Certificate = new BitSet(1UL << 32, 0);
    public static readonly BitSet BrokerPriority = new BitSet(1UL << 33, 0);
    public static readonly BitSet Contract = new BitSet(1UL << 34, 0);
    public static readonly BitSet Credential = new BitSet(1UL << 35, 0);
    public static readonly BitSet CryptographicProvider = new BitSet(1UL << 36, 0);
    public static readonly BitSet AuditSpecification = new BitSet(1UL << 37, 0);
    public static readonly BitSet Endpoint = new BitSet(1UL << 38, 0);
    public static readonly BitSet EventNotification = new BitSet(1UL << 39, 0);
    public static readonly BitSet EventSession = new BitSet(1UL << 40, 0);
    public static readonly BitSet FulltextCatalog = new BitSet(1UL << 41, 0);
    public static readonly BitSet FulltextStoplist = new BitSet(1UL << 42, 0);
    public static readonly BitSet FileGroup = new BitSet(1UL << 43, 0);
    public static readonly BitSet MessageType = new BitSet(1UL << 44, 0);
    public static readonly BitSet PartitionFunction = new BitSet(1UL << 45, 0);
    public static readonly BitSet PartitionScheme = new BitSet(1UL << 46, 0);
    public static readonly BitSet RemoteServiceBinding = new BitSet(1UL << 47, 0);
    public static readonly BitSet ResourcePool = new BitSet(1UL << 48, 0);
    public static readonly BitSet Route = new BitSet(1UL << 49, 0);
    public static readonly BitSet ServerAudit = new BitSet(1UL << 50, 0);
    public static readonly BitSet ServerAuditSpecification = new BitSet(1UL << 51, 0);
    public static readonly BitSet Service = new BitSet(1UL << 52, 0);
    public static readonly BitSet WorkloadGroup = new BitSet(1UL << 53, 0);
    public static readonly BitSet AvailabilityGroup = new BitSet(1UL << 54, 0);
    public static readonly BitSet SearchPropertyList = new BitSet(1UL << 55, 0);
    public static readonly BitSet MappedStoredRoutine = new BitSet(1UL << 56, 0);
    public static readonly BitSet MappedTableValuedFunction = new BitSet(1UL << 57, 0);
    public static readonly BitSet SystemDataType = new BitSet(1UL << 58, 0);
    public static readonly BitSet BuiltInFunction = new BitSet(1UL << 59, 0);
    public static readonly BitSet BuiltInTableFunction = new BitSet(1UL << 60, 0);
    public static readonly BitSet SqlServerOleDbProvider = new BitSet(1UL << 61, 0);
    public static readonly BitSet Language = new BitSet(1UL << 62, 0);
    public static readonly BitSet Variable = new BitSet(0, 1UL << 0);
    public static readonly BitSet Parameter = new BitSet(0, 1UL << 1);
    public static readonly BitSet SystemVariable = new BitSet(0, 1UL << 2);
    public static readonly BitSet CteTable = new BitSet(0, 1UL << 3);
    public static readonly BitSet Alias = new BitSet(0, 1UL << 4);
    public static readonly BitSet DmlAlias = new BitSet(0, 1UL << 5);
    public static readonly BitSet ColumnAlias = new BitSet(0, 1UL << 6);
    public static readonly BitSet ColumnKeyword = new BitSet(0, 1UL << 7);
    public static readonly BitSet ColumnPrefix = new BitSet(0, 1UL << 8);
    public static readonly BitSet MultiColumn = new BitSet(0, 1UL << 9);
    public static readonly BitSet Cursor = new BitSet(0, 1UL << 10);
    public static readonly BitSet CursorVariable = new BitSet(0, 1UL << 11);
    public static readonly BitSet CursorParameter = new BitSet(0, 1UL << 12);
    public static readonly BitSet ChangeSourceFunction = new BitSet(0, 1UL << 13);
    public static readonly BitSet UnnamedQuery = new BitSet(0, 1UL << 14);
    public static readonly BitSet MacrosVariable = new BitSet(0, 1UL << 15);
    public static readonly BitSet Label = new BitSet(0, 1UL << 16);
    public static readonly BitSet ClrClass = new BitSet(0, 1UL << 17);
    public static readonly BitSet ClrMethod = new BitSet(0, 1UL << 18);
    public static readonly BitSet Collation = new BitSet(0, 1UL << 19);

    public static readonly BitSet SchemaLevelObjects = Table | View | Function | TableValuedFunction | Procedure | Synonym | Sequence | UserDataType | UserTableType | ClrDataType | XmlSchemaCollection | Trigger | Default | Rule | Queue | MappedStoredRoutine | MappedTableValuedFunction;

    public static readonly BitSet ServerLevelObjects = Database | Login | Endpoint | Credential | CryptographicProvider | ServerAudit | ServerAuditSpecification | ResourcePool | WorkloadGroup | AvailabilityGroup | EventSession | SqlServerOleDbProvider;

    public static readonly BitSet Constraints = CheckConstraint | ForeignKey;
  }
}
