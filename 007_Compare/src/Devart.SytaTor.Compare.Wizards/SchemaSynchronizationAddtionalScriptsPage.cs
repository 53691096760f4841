using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
  public class SchemaSynchronizationAddtionalScriptsPage : DatabaseSynchronizationAdditionalScriptsPage<SchemaComparisonObject>
  {
    public SchemaSynchronizationAddtionalScriptsPage(IWizard wizard)
      : base(wizard)
    {
    }
  }
}
