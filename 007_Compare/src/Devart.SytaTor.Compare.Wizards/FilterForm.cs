using System.Windows.Forms;
using Devart.Shell.LanguageService;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Compare.Wizards
{
  public class FilterForm : XtraForm
  {
    private readonly MemoEdit sourceFilter = new MemoEdit { Dock = DockStyle.Top };
    private readonly MemoEdit targetFilter = new MemoEdit { Dock = DockStyle.Top };
    private DataComparisonObject comparisonObject;

    public FilterForm()
    {
      SimpleButton ok = new SimpleButton { Text = CompareSR.Form_btOK_Text, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
      SimpleButton cancel = new SimpleButton { Text = CompareSR.Form_btCancel_Text, DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
      Controls.Add(targetFilter);
      Controls.Add(sourceFilter);
      Controls.Add(ok);
      Controls.Add(cancel);
      AcceptButton = ok;
      CancelButton = cancel;
    }

    public void Initialize(DataComparison comparison, DataComparisonObject dataComparisonObject, ILanguageService languageService)
    {
      comparisonObject = dataComparisonObject;
      sourceFilter.Text = dataComparisonObject.SourceSqlFilter;
      targetFilter.Text = dataComparisonObject.TargetSqlFilter;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (DialogResult == DialogResult.OK)
      {
        comparisonObject.SourceSqlFilter = string.IsNullOrEmpty(sourceFilter.Text) ? null : sourceFilter.Text;
        comparisonObject.TargetSqlFilter = string.IsNullOrEmpty(targetFilter.Text) ? null : targetFilter.Text;
      }
      base.OnFormClosing(e);
    }
  }
}
