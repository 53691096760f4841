// Stand-in for DevExpress.XtraPrinting.PrintingSystem (DevExpress is not served): the namespace is imported by the check-column view info; nothing in it is called.
namespace DevExpress.XtraPrinting
{
  public class PrintingSystem
  {
  }
}
