// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): the appearance an editor draws its text with.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem
  {
    private readonly AppearanceObject appearance = new AppearanceObject();

    public AppearanceObject Appearance
    {
      get { return appearance; }
    }
  }
}
