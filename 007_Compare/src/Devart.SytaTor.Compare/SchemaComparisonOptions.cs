using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonOptions : ComparisonOptionsContainer
  {
    public SchemaComparisonOptions(IIocContainer container)
    {
      SynchronizationOptions = new DatabaseSynchronizationOptionGroup();
      ScriptsFolderStructureOptions = new ScriptsFolderSynchronizationOptionGroup();
    }

    public ScriptsFolderSynchronizationOptionGroup ScriptsFolderStructureOptions { get; private set; }
  }
}
