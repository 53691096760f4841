// Stand-in for DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo (DevExpress is not served): a row object that reports its own and its properties' errors.
namespace DevExpress.XtraEditors.DXErrorProvider
{
  public interface IDXDataErrorInfo
  {
    void GetPropertyError(string propertyName, ErrorInfo info);

    void GetError(ErrorInfo info);
  }
}
