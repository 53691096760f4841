// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCollection (DevExpress is not served): the editors' settings a manager holds.
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemCollection : List<RepositoryItem>
  {
  }
}
