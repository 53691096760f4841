// Stand-in for DevExpress.XtraEditors.Controls.ExceptionMode (DevExpress is not served): what a grid does with an invalid row's exception.
namespace DevExpress.XtraEditors.Controls
{
  public enum ExceptionMode
  {
    DisplayError,
    ThrowException,
    NoAction,
    Ignore
  }
}
