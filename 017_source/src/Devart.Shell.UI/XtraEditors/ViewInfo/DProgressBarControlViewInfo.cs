/*
 * Turns off value-change animation on a progress bar whenever its converted value is zero.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors.ViewInfo
{
  internal class ProgressBarControlViewInfo
    : ProgressBarViewInfo
  {
    public ProgressBarControlViewInfo(RepositoryItem editor)
      : base(editor)
    { }

    protected override bool SupportValueChangeAnimation
    {
      get { return base.SupportValueChangeAnimation && this.GetProgressValue() != 0; }
    }

    private int GetProgressValue()
    {
      return ((DRepositoryItemProgressBar)this.Item).GetValue(this.EditValue);
    }

    /// <inheritdoc />
    protected override void OnEditValueChanged()
    {
      // The animation is stopped before the base handler runs; for example, resetting from 60 to 0
      // jumps straight to empty.
      if (this.GetProgressValue() == 0)
        this.StopValueChangeAnimation();

      base.OnEditValueChanged();
    }
  }
}
