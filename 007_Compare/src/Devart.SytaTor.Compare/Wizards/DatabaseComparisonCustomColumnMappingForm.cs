using DevExpress.XtraEditors;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
  public abstract class DatabaseComparisonCustomColumnMappingForm : XtraForm
  {
    protected readonly IIocContainer container;

    protected DatabaseComparisonCustomColumnMappingForm(IIocContainer container)
    {
      this.container = container;
    }
  }
}
