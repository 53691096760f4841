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

    public string SchemaName
    {
      get { return null; }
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
