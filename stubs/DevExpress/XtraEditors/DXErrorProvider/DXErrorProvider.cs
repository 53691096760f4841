// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress is not served): the WinForms error provider.
using System.ComponentModel;

namespace DevExpress.XtraEditors.DXErrorProvider
{
  public partial class DXErrorProvider : System.Windows.Forms.ErrorProvider
  {
    public DXErrorProvider(IContainer container)
      : base(container)
    {
    }
  }
}
