using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
  public interface ISchemaComparisonWizard : IWizard
  {
  }
}
