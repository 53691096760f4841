// Stand-in for DevExpress.XtraPrinting.Native (DevExpress is not served): the namespace is imported by the check-column view info; nothing in it is called.
namespace DevExpress.XtraPrinting.Native
{
  public class PrintingSystemActivity
  {
  }
}
