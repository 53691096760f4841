// Stand-in for DevExpress.XtraBars.Navigation.NavigationPage (DevExpress is not served): a page of a navigation frame.
namespace DevExpress.XtraBars.Navigation
{
  public class NavigationPage : NavigationPageBase
  {
  }
}
