using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
  public class SchemaComparisonWizardMemento
  {
    private readonly IIocContainer container;

    public SchemaComparisonWizardMemento(IIocContainer container)
    {
      this.container = container;
    }

    public IMetadataProvider SourceProvider { get; set; }

    public IMetadataProvider TargetProvider { get; set; }

    public IOptionGroup Options { get; set; }

    public string ObjectTypeFilter { get; set; }

    public IComparisonObjectMapper Mapper { get; set; }

    public override bool Equals(object obj)
    {
      SchemaComparisonWizardMemento other = obj as SchemaComparisonWizardMemento;
      return other != null && ReferenceEquals(SourceProvider, other.SourceProvider) && ReferenceEquals(TargetProvider, other.TargetProvider)
        && Equals(Options, other.Options) && ObjectTypeFilter == other.ObjectTypeFilter && (Mapper == null) == (other.Mapper == null);
    }

    public override int GetHashCode()
    {
      return (SourceProvider != null ? SourceProvider.GetHashCode() : 0) ^ (TargetProvider != null ? TargetProvider.GetHashCode() : 0);
    }
  }
}
