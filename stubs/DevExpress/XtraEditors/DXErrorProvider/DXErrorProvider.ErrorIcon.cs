// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress is not served): the icons of the error kinds, the system ones.
using System.Drawing;

namespace DevExpress.XtraEditors.DXErrorProvider
{
  public enum ErrorType
  {
    None,
    Default,
    Information,
    Warning,
    Critical
  }

  public partial class DXErrorProvider
  {
    public static Image GetErrorIconInternal(ErrorType errorType)
    {
      switch (errorType)
      {
        case ErrorType.Critical:
        case ErrorType.Default:
          return SystemIcons.Error.ToBitmap();
        case ErrorType.Warning:
          return SystemIcons.Warning.ToBitmap();
        case ErrorType.Information:
          return SystemIcons.Information.ToBitmap();
        default:
          return null;
      }
    }
  }
}
