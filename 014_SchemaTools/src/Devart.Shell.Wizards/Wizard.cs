using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
  public partial class Wizard : Form, IWizard, IPropertyProvider
  {
    private readonly List<WizardPage> pages = new List<WizardPage>();
    private readonly Panel content = new Panel { Dock = DockStyle.Fill };
    private readonly Label errorLabel = new Label { Name = "errorLabel", Dock = DockStyle.Bottom, Height = 36, ForeColor = Color.Red };
    private bool pagesRegistered;

    public Wizard()
    {
      BackButton = new Button { Name = "backButton", Text = "< &Back" };
      NextButton = new Button { Name = "nextButton", Text = "&Next >" };
      FinishButton = new Button { Name = "finishButton", Text = "&Finish" };
      Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
      BackButton.Click += (s, e) => ShowNextPage(false);
      NextButton.Click += (s, e) => ShowNextPage(true);
      FinishButton.Click += (s, e) => Finish();
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
      buttons.Controls.AddRange(new Control[] { cancelButton, FinishButton, NextButton, BackButton });
      CancelButton = cancelButton;
      Size = new Size(640, 480);
      StartPosition = FormStartPosition.CenterParent;
      Controls.Add(content);
      Controls.Add(errorLabel);
      Controls.Add(buttons);
    }

    protected Button BackButton { get; private set; }

    protected Button NextButton { get; private set; }

    protected Button FinishButton { get; private set; }

    public WizardPage CurrentPage { get; private set; }

    public IList<WizardPage> Pages
    {
      get
      {
        if (!pagesRegistered)
        {
          pagesRegistered = true;
          RegisterPages();
        }
        return pages;
      }
    }

    protected virtual void RegisterPages()
    {
    }

    protected void AddPage(WizardPage page)
    {
      page.Dock = DockStyle.Fill;
      page.Visible = false;
      pages.Add(page);
      content.Controls.Add(page);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (!string.IsNullOrEmpty(actionText))
        FinishButton.Text = actionText;
      if (Icon != null)
        base.Icon = Icon;
      int first = FindPage(-1, true);
      if (first >= 0)
        ShowPage(first, true);
    }

    public void ShowPage(int index, bool forward)
    {
      if (CurrentPage != null)
        CurrentPage.Visible = false;
      CurrentPage = Pages[index];
      CurrentPage.Visible = true;
      errorLabel.Text = string.Empty;
      CurrentPage.LoadState(forward || CurrentPage.ReloadRequired);
      CurrentPage.ReloadRequired = false;
      UpdateButtons();
    }

    public void UpdateButtons()
    {
      int index = Pages.IndexOf(CurrentPage);
      bool canContinue = CurrentPage != null && CurrentPage.CanContinueInternal;
      bool hasNext = FindPage(index, true) >= 0;
      BackButton.Enabled = FindPage(index, false) >= 0;
      NextButton.Enabled = canContinue && hasNext;
      FinishButton.Enabled = canContinue && (!hasNext || AllowNavigation);
    }

    public bool Finish()
    {
      if (CurrentPage != null && (!SaveCurrentPage() || !IsPageValid(CurrentPageId)) || !IsWizardValid() || !PreExecute())
        return false;
      try
      {
        DoExecuteInternal();
      }
      catch (Exception e) when (e is MessageException || e is System.Data.Common.DbException || e is System.IO.IOException || e is InvalidOperationException)
      {
        errorLabel.Text = e.Message;
        AfterWork(false);
        return false;
      }
      AfterWork(true);
      DialogResult = DialogResult.OK;
      return true;
    }

    protected virtual void OnFinish()
    {
    }
  }
}
