using System.Linq;
using System.Text;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Compare.Wizards
{
  public class DatabaseSynchronizationSummaryPage<TComparisonObject> : WizardPage where TComparisonObject : class, IComparisonObject
  {
    protected DatabaseSynchronizationWizard<TComparisonObject> synchronizationWizard;
    private readonly LabelControl lbSyncObjectsInfo;
    private readonly MemoEdit edActions;
    private int syncObjectsCount;

    public DatabaseSynchronizationSummaryPage(IWizard wizard)
      : base(wizard)
    {
      synchronizationWizard = (DatabaseSynchronizationWizard<TComparisonObject>)wizard;
      lbSyncObjectsInfo = new LabelControl { Name = "lbSyncObjectsInfo", Dock = DockStyle.Top };
      edActions = new MemoEdit { Name = "edActions", Dock = DockStyle.Fill };
      edActions.Properties.ReadOnly = true;
      Controls.Add(edActions);
      Controls.Add(lbSyncObjectsInfo);
    }

    protected override void LoadStateInternal(bool reload)
    {
      base.LoadStateInternal(reload);
      UpdateSyncObjectsInfo();
      SetSyncObjectsInfo(string.Format(CompareRes.DatabaseSynchronizationSummaryPage_lbSyncObjectsInfo_Text, syncObjectsCount, synchronizationWizard.ComparisonObjects.Count));
      IOptionGroup options = synchronizationWizard.Options;
      SynchronizeType synchronizeType = options.GetValue<SynchronizeType>("SynchronizeType");
      StringBuilder text = new StringBuilder();
      if (synchronizeType == SynchronizeType.Direct)
        text.AppendLine(CompareSR.ExecuteToDatabaseText.Replace("&", string.Empty));
      else
        text.AppendLine(options.GetValue<string>(synchronizeType == SynchronizeType.Editor ? "SynchronizationEditorFileName" : "SynchronizationFileName"));
      foreach (IComparisonObject item in synchronizationWizard.ComparisonObjects.Where(o => o.IncludeInScript && o.IncludeInComparison))
        text.AppendLine(item.TargetName);
      edActions.Text = text.ToString();
    }

    protected virtual void UpdateSyncObjectsInfo()
    {
      syncObjectsCount = synchronizationWizard.ComparisonObjects.Count(o => o.IncludeInScript && o.IncludeInComparison);
    }

    protected virtual void SetSyncObjectsInfo(string text)
    {
      lbSyncObjectsInfo.Text = text;
    }
  }
}
