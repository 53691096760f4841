namespace Devart.SytaTor.Compare
{
  public interface ISchemaComparisonObject : IComparisonObject
  {
    string Name { get; }

    string ObjectType { get; }

    bool IncludedAsDependency { get; set; }
  }
}
