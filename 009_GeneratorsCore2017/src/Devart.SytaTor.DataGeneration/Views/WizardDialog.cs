using System;
using System.Windows.Forms;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataGeneration.Views
{
  public abstract class WizardDialog : SizeableDialog
  {
    private readonly string[] captions;
    private readonly Panel content;
    private readonly Label captionLabel;
    private readonly Label errorLabel;
    private Panel[] pages;
    private bool pageShown;

    protected WizardDialog(string finishText, params string[] captions)
    {
      this.captions = captions;
      captionLabel = new Label { Dock = DockStyle.Top, Height = 24 };
      errorLabel = new Label { Name = "errorLabel", Dock = DockStyle.Bottom, Height = 36, ForeColor = System.Drawing.Color.Red };
      BackButton = new Button { Name = "backButton", Text = "< &Back" };
      NextButton = new Button { Name = "nextButton", Text = "&Next >" };
      FinishButton = new Button { Name = "finishButton", Text = finishText };
      Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
      BackButton.Click += (s, e) => ShowPage(PageIndex - 1);
      NextButton.Click += (s, e) => GoNext();
      FinishButton.Click += (s, e) =>
      {
        LeavePage();
        if (TryRun(Finish))
          DialogResult = DialogResult.OK;
      };
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
      buttons.Controls.AddRange(new Control[] { cancelButton, FinishButton, NextButton, BackButton });
      CancelButton = cancelButton;

      content = new Panel { Dock = DockStyle.Fill };
      Controls.Add(content);
      Controls.Add(captionLabel);
      Controls.Add(errorLabel);
      Controls.Add(buttons);
    }

    protected Button BackButton { get; private set; }

    protected Button NextButton { get; private set; }

    protected Button FinishButton { get; private set; }

    protected int PageIndex { get; private set; }

    protected int PageCount
    {
      get { return pages.Length; }
    }

    protected void SetPages(params Panel[] pages)
    {
      this.pages = pages;
      content.Controls.AddRange(pages);
    }

    protected override void OnLoad(EventArgs e)
    {
      ShowPage(0);
      base.OnLoad(e);
    }

    protected void ShowPage(int index)
    {
      if (pageShown)
        LeavePage();
      pageShown = true;
      PageIndex = index;
      for (int i = 0; i < pages.Length; i++)
        pages[i].Visible = i == index;
      captionLabel.Text = string.IsNullOrEmpty(pages[index].Text) ? captions[index] : pages[index].Text;
      errorLabel.Text = string.Empty;
      IWizardPageView view = pages[index] as IWizardPageView;
      if (view != null)
        view.OnEnter();
      UpdateButtons();
    }

    private void LeavePage()
    {
      IWizardPageView view = pages[PageIndex] as IWizardPageView;
      if (view != null)
        view.OnLeave();
    }

    protected bool TryRun(Action action)
    {
      try
      {
        action();
        return true;
      }
      catch (Exception e)
      {
        errorLabel.Text = e.Message;
        return false;
      }
    }

    protected virtual void GoNext()
    {
      ShowPage(PageIndex + 1);
    }

    protected abstract void UpdateButtons();

    protected abstract void Finish();
  }
}
