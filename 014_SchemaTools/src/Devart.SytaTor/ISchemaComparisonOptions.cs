using Devart.Shell;

namespace Devart.SytaTor
{
  public interface ISchemaComparisonOptions : IOptionGroup
  {
    void RegisterOptionGroup(IOptionGroup optionGroup);
  }
}
