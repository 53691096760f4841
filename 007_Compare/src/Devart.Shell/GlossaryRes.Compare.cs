namespace Devart.Shell
{
  public static partial class GlossaryRes
  {
    public static string CancelButton
    {
      get { return "Cancel"; }
    }

    public static string Custom
    {
      get { return "Custom"; }
    }

    public static string ClusteredColumnsOfTable
    {
      get { return "Clustered columns of table"; }
    }

    public static string ColumnComment
    {
      get { return "Column comment"; }
    }

    public static string ColumnEncryptionKey
    {
      get { return "Column encryption key"; }
    }

    public static string ColumnMasterKey
    {
      get { return "Column master key"; }
    }

    public static string Columns
    {
      get { return "Columns"; }
    }

    public static string Comment
    {
      get { return "Comment"; }
    }

    public static string Constants
    {
      get { return "Constants"; }
    }

    public static string Dependencies
    {
      get { return "Dependencies"; }
    }

    public static string EventNotifications
    {
      get { return "Event notifications"; }
    }

    public static string ExtendedConstraintProperty
    {
      get { return "Extended constraint property"; }
    }

    public static string ExtendedIndexProperties
    {
      get { return "Extended index properties"; }
    }

    public static string ExtendedParameterProperty
    {
      get { return "Extended parameter property"; }
    }

    public static string ExtendedProperties
    {
      get { return "Extended properties"; }
    }

    public static string ExternalTable
    {
      get { return "External table"; }
    }

    public static string FlashbackArchive
    {
      get { return "Flashback archive"; }
    }

    public static string HashExpression
    {
      get { return "Hash expression"; }
    }

    public static string IlmPolicy
    {
      get { return "Ilm policy"; }
    }

    public static string IndexOrganizationInfo
    {
      get { return "Index organization info"; }
    }

    public static string Indexes
    {
      get { return "Indexes"; }
    }

    public static string Logs
    {
      get { return "Logs"; }
    }

    public static string PartitionInfo
    {
      get { return "Partition info"; }
    }

    public static string Partitions
    {
      get { return "Partitions"; }
    }

    public static string PlanGuide
    {
      get { return "Plan guide"; }
    }

    public static string PostDeployment
    {
      get { return "Post deployment"; }
    }

    public static string ProcNumberedSource
    {
      get { return "Proc numbered source"; }
    }

    public static string SearchPropertyList
    {
      get { return "Search property list"; }
    }

    public static string SecurityPolicy
    {
      get { return "Security policy"; }
    }

    public static string Services
    {
      get { return "Services"; }
    }

    public static string SpatialIndex
    {
      get { return "Spatial index"; }
    }

    public static string Statistics
    {
      get { return "Statistics"; }
    }

    public static string SubPartitions
    {
      get { return "Sub partitions"; }
    }

    public static string Template
    {
      get { return "Template"; }
    }

    public static string XmlIndex
    {
      get { return "Xml index"; }
    }

    public static string XmlSelectiveIndexNamespace
    {
      get { return "Xml selective index namespace"; }
    }

    public static string XmlSelectiveIndexPath
    {
      get { return "Xml selective index path"; }
    }

    public static string XmlType
    {
      get { return "Xml type"; }
    }

    public static string LogFileFilter
    {
      get { return "Log files (*.log)|*.log|All files (*.*)|*.*"; }
    }

    public static string Ready
    {
      get { return "Ready"; }
    }

    public static string Design
    {
      get { return "Design"; }
    }

    public static string RetryButton
    {
      get { return "Retry"; }
    }

    public static string IgnoreAllErrors
    {
      get { return "Ignore All"; }
    }

    public static string Output
    {
      get { return "Output"; }
    }

    public static string Options
    {
      get { return "Options"; }
    }

    public static string Records
    {
      get { return "Records"; }
    }

    public static string Different
    {
      get { return "Different"; }
    }

    public static string Identical
    {
      get { return "Identical"; }
    }

    public static string Inconsistent
    {
      get { return "Inconsistent"; }
    }

    public static string Column
    {
      get { return "Column"; }
    }

    public static string Value
    {
      get { return "Value"; }
    }

    public static string Warning
    {
      get { return "Warning"; }
    }

    public static string Create
    {
      get { return "Create"; }
    }

    public static string Drop
    {
      get { return "Drop"; }
    }

    public static string Equal
    {
      get { return "Equal"; }
    }

    public static string Operation
    {
      get { return "Operation"; }
    }

    public static string Type
    {
      get { return "Type"; }
    }

    public static string Unknown
    {
      get { return "Unknown"; }
    }

    public static string Objects
    {
      get { return "Objects"; }
    }
  }
}
