// Stand-in for DevExpress.Skins.ISkinProvider (DevExpress is not served): what supplies a skin to a painter.
namespace DevExpress.Skins
{
  public interface ISkinProvider
  {
  }
}
