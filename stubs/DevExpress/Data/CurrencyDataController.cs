// Stand-in for DevExpress.Data.CurrencyDataController (DevExpress is not served): the data controller of a bound grid view.
namespace DevExpress.Data
{
  public class CurrencyDataController : DataController
  {
  }
}
