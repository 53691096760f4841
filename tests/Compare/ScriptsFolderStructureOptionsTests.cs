using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.Compare;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests.Compare
{
  public class ScriptsFolderStructureOptionsTests
  {
    [Fact]
    public void TheFolderStructureFormShowsEachObjectTypeAndReturnsTheEditedLayout()
    {
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
        ScriptsFolderSynchronizationOptionGroup options = new ScriptsFolderSynchronizationOptionGroup();
        using (ScriptsFolderStructureOptionsForm form = container.Resolve<ScriptsFolderStructureOptionsForm>())
        {
          form.Options = (ScriptsFolderSynchronizationOptionGroup)options.Clone();
          GridView view = (GridView)((GridControl)form.Controls.Find("gcPath", true).Single()).MainView;
          Assert.Equal(new object[] { "Table", "Data" }, Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellValue(r, "TypeColumn")).ToArray());
          view.SetRowCellValue(0, "NameColumn", "$schema$.$object$");
          view.FocusedRowHandle = 1;
          view.FocusedColumn = view.Columns["IncludeColumn"];
          view.SetRowCellValue(1, "IncludeColumn", false);
          ScriptsFolderSynchronizationOptionGroup edited = form.Options;
          Assert.Equal("$schema$.$object$", edited.FolderStructure["Table"].FileName);
          Assert.False(edited.FolderStructure["Data"].Include);
          Assert.Equal("$object$", options.FolderStructure["Table"].FileName);
        }
      });
    }
  }
}
