using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Studio;
using DevExpress.XtraEditors;
using bs;
using Xunit;

namespace Tests.Controls
{
  public class StockDialogsTests
  {
    [Fact]
    public void CustomValueEditorRejectsAValueOutOfRangeAndReturnsAGoodOne()
    {
      using (CustomValueEditor editor = new CustomValueEditor(10, "Rows:") { MaxValue = 100 })
      {
        ComboBoxEdit value = (ComboBoxEdit)editor.Controls.Find("cbIntValue", true).Single();
        SimpleButton ok = (SimpleButton)editor.Controls.Find("btOk", true).Single();

        value.Text = "500";
        Assert.Throws<MessageException>(() => ok.PerformClick());
        Assert.Null(editor.Result);
        Assert.Equal(DialogResult.None, editor.DialogResult);

        value.Text = "0";
        Assert.Throws<MessageException>(() => ok.PerformClick());

        value.Text = "50";
        ok.PerformClick();
        Assert.Equal(50, editor.Result);
        Assert.Equal(DialogResult.OK, editor.DialogResult);
      }
    }

    [Fact]
    public void SavePromptFormReturnsTheItemsLeftChecked()
    {
      ProductInfoProvider productInfo = new ProductInfoProvider();
      ServiceManager.RegisterService<IShell>(new ShellService(new StudioInitParameters(productInfo) { ApplicationName = "SytaTor" }));
      try
      {
        List<SaveItem> items = new List<SaveItem> { new SaveItem("A.sql", false, true), new SaveItem("B.sql", false, false), new SaveItem("C.sql", true, true) };
        using (SavePromptForm form = new SavePromptForm(items))
        {
          form.Show();
          ListBox documents = (ListBox)form.Controls.Find("lbxDocuments", true).Single();
          Assert.Equal(new[] { "A.sql", "C.sql" }, form.GetSelectedItems().Cast<SaveItem>().Select(i => (string)i.Item));

          documents.SetSelected(0, false);
          documents.SetSelected(1, true);

          Assert.Equal(new[] { "B.sql", "C.sql" }, form.GetSelectedItems().Cast<SaveItem>().Select(i => (string)i.Item));
          Assert.Equal("SytaTor", form.Text);
        }
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
      }
    }
  }
}
