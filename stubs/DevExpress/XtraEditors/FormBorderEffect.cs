// Stand-in for DevExpress.XtraEditors.FormBorderEffect (DevExpress is not served): the border effects of a form.
namespace DevExpress.XtraEditors
{
  public enum FormBorderEffect
  {
    Default,
    None,
    Shadow,
    Glow
  }
}
