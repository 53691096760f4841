using Devart.Shell;

namespace Devart.SytaTor.Compare.ConsoleMode
{
  public static class CompareCommandLineUtils
  {
    public static object GetContext(IIocContainer container, CompareCommandLineParameters parameters, bool isComparisonOption)
    {
      bool schema = parameters.ComparisonType == ComparisonType.SchemaComparison;
      IStorageComparison comparison = schema ? (IStorageComparison)container.Resolve<ISchemaComparison>() : container.Resolve<IDataComparison>();
      comparison.SourceProvider = parameters.SourceProvider;
      comparison.TargetProvider = parameters.TargetProvider;
      if (isComparisonOption || parameters.SourceProvider == null || parameters.TargetProvider == null)
        return comparison;
      if (schema)
      {
        SchemaSynchronization schemaSynchronization = container.Resolve<SchemaSynchronization>();
        schemaSynchronization.Initialize(comparison);
        return schemaSynchronization;
      }
      DataSynchronization dataSynchronization = container.Resolve<DataSynchronization>();
      dataSynchronization.Initialize(comparison);
      return dataSynchronization;
    }
  }
}
