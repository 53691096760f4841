using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class ProjectMetadataProvider : IMetadataProvider
  {
    public ProjectMetadataProvider(IDbProject project)
    {
      Project = project;
    }

    public StorageTypes Type
    {
      get { return StorageTypes.Project; }
    }

    public IDbProject Project { get; private set; }

    public string SchemaName { get; set; }

    public bool IsValid
    {
      get { return Project != null; }
    }

    public void Open()
    {
    }

    public bool IsOpen
    {
      get { return Project != null; }
    }

    public IDataConnectionSupport ConnectionSupport
    {
      get { return null; }
    }
  }
}
