namespace Devart.SytaTor.Compare
{
  public abstract partial class DatabaseComparison<TObject>
  {
    private CompareProviderSpecifics providerSpecifics;

    public CompareProviderSpecifics ProviderSpecifics
    {
      get { return providerSpecifics ?? (providerSpecifics = new CompareProviderSpecifics()); }
      set { providerSpecifics = value; }
    }

    public void CopyTo(DatabaseComparison<TObject> comparison)
    {
      comparison.SourceProvider = SourceProvider;
      comparison.TargetProvider = TargetProvider;
      comparison.SourceToTargetDirection = SourceToTargetDirection;
      comparison.Options = Options;
      comparison.Mapper.ResetMapType = Mapper.ResetMapType;
      comparison.Mapper.Mappings.Clear();
      Mapper.CopyTo(comparison.Mapper);
      comparison.Mapper.ComparisonObjects.Clear();
      foreach (IComparisonObject comparisonObject in Mapper.ComparisonObjects)
        comparison.Mapper.ComparisonObjects.Add(comparisonObject);
      comparison.Mapper.MappingDone = Mapper.MappingDone;
      comparison.TargetDependencies = TargetDependencies;
      comparison.SourceDependencies = SourceDependencies;
      comparison.Moniker = Moniker;
      foreach (string name in ExcludedObjects)
        comparison.ExcludedObjects.Add(name);
    }
  }
}
