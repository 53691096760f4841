using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.MySql
{
  public class MySqlSchemaComparisonControl : SchemaComparisonControl
  {
    public MySqlSchemaComparisonControl(IIocContainer container)
      : base(container)
    {
    }
  }
}
