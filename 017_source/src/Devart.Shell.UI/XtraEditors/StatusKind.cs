namespace Devart.Shell.UI.XtraEditors
{
  public enum StatusKind
  {
    Info,
    Success,
    Warning,
    Error
  }
}
