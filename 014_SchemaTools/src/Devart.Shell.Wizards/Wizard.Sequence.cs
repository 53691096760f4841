using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
  public partial class Wizard
  {
    protected string actionText;
    private bool modified;

    public string Caption
    {
      get { return Text; }
      set { Text = value; }
    }

    public IWin32Window Window
    {
      get { return this; }
    }

    public int? HeaderImageId { get; set; }

    protected new virtual Icon Icon
    {
      get { return base.Icon; }
    }

    public Point MinimalSizeCorrection { get; set; }

    public bool ImmediateExecution { get; set; }

    public bool IsModal { get; set; } = true;

    public bool Aborted { get; private set; }

    public bool Modified
    {
      get { return modified; }
    }

    public virtual bool Sizable
    {
      get { return FormBorderStyle == FormBorderStyle.Sizable; }
    }

    public virtual bool IsNavigationSupported
    {
      get { return false; }
    }

    public string CurrentPageId
    {
      get { return CurrentPage == null ? null : CurrentPage.Id; }
    }

    public void SetModified()
    {
      modified = true;
    }

    public WizardPage GetPage(string pageId)
    {
      return Pages.FirstOrDefault(p => p.Id == pageId);
    }

    protected virtual bool CanShowPage(bool forward, string currentPageId, string candidateId)
    {
      return true;
    }

    protected virtual UISequenceSteps GetUISequenceStep(string pageId)
    {
      return UISequenceSteps.None;
    }

    protected virtual bool IsPageValid(string pageId)
    {
      WizardPage page = GetPage(pageId);
      if (page != null)
        page.SaveState();
      return true;
    }

    protected virtual bool IsWizardValid()
    {
      return true;
    }

    protected virtual bool PreExecute()
    {
      return true;
    }

    protected virtual void DoExecuteInternal()
    {
      OnFinish();
    }

    protected virtual void AfterWork(bool success)
    {
    }

    public bool Execute()
    {
      if (ImmediateExecution)
        return Finish();
      if (!IsModal)
      {
        Show();
        return true;
      }
      return ShowDialog() == DialogResult.OK;
    }

    public void ShowNextPage(bool forward)
    {
      if (forward && (!SaveCurrentPage() || !IsPageValid(CurrentPageId)))
        return;
      if (forward)
        CurrentPage.BeforeLeavePageAsync(CancellationToken.None).Wait();
      int index = FindPage(Pages.IndexOf(CurrentPage), forward);
      if (index >= 0)
        ShowPage(index, forward);
    }

    private bool SaveCurrentPage()
    {
      try
      {
        CurrentPage.SaveState();
        return true;
      }
      catch (MessageException e)
      {
        errorLabel.Text = e.Message;
        return false;
      }
    }

    private int FindPage(int from, bool forward)
    {
      for (int i = forward ? from + 1 : from - 1; i >= 0 && i < Pages.Count; i += forward ? 1 : -1)
      {
        string id = Pages[i].Id;
        if ((GetUISequenceStep(id) & (UISequenceSteps.Skip | UISequenceSteps.Disabled)) == 0 && CanShowPage(forward, CurrentPageId, id))
          return i;
      }
      return -1;
    }

    public void ChangeSequence()
    {
      foreach (WizardPage page in Pages.Skip(Pages.IndexOf(CurrentPage) + 1))
        page.ReloadRequired = true;
    }

    public void ForcePagesReload(string pageId)
    {
      WizardPage page = GetPage(pageId);
      if (page != null)
        page.ReloadRequired = true;
    }

    public virtual void SetButtonsState(WizardButtons buttons, bool enabled)
    {
      if ((buttons & WizardButtons.Previous) != 0)
        BackButton.Enabled = enabled;
      if ((buttons & WizardButtons.Next) != 0)
        NextButton.Enabled = enabled;
      if ((buttons & WizardButtons.Finish) != 0)
        FinishButton.Enabled = enabled;
      ButtonsChanged(buttons, enabled);
    }

    protected virtual void ButtonsChanged(WizardButtons buttons, bool enabled)
    {
    }

    protected virtual string GetButtonText(WizardButtons wizardButton)
    {
      return null;
    }

    protected virtual string GetButtonHint(WizardButtons wizardButton)
    {
      return null;
    }

    public virtual void SaveAsCommandLine()
    {
    }

    public virtual void Abort()
    {
      Aborted = true;
      DialogResult = DialogResult.Cancel;
    }

    protected virtual void Abort(bool closing)
    {
      Abort();
    }

    public virtual bool IsPropertySupported(string propertyName)
    {
      return propertyName == "Caption";
    }

    public virtual object GetProperty(string propertyName)
    {
      if (propertyName == "Modified")
        return Modified;
      return propertyName == "Caption" ? Caption : null;
    }

    public virtual void SetProperty(string propertyName, object value)
    {
      if (propertyName == "Caption")
        Caption = (string)value;
    }
  }
}
