// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ErrorInfo (DevExpress is not served): the text and kind of an error a data object reports.
namespace DevExpress.XtraEditors.DXErrorProvider
{
  public class ErrorInfo
  {
    public string ErrorText { get; set; } = string.Empty;

    public ErrorType ErrorType { get; set; }
  }
}
