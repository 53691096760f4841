// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): the settings behind an editor's Properties.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItem : ISupportInitialize
  {
    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }
}
