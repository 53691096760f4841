using System.Windows.Forms;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class WizardPage<TPage, TPresenter> : Panel, IWizardPageView
    where TPage : Control, IWizardPageView<TPresenter>, new()
  {
    public WizardPage(TPresenter presenter)
    {
      View = new TPage { Presenter = presenter, Dock = DockStyle.Fill };
      Controls.Add(View);
    }

    public TPage View { get; private set; }

    public string HelpKeyword
    {
      get { return View.HelpKeyword; }
    }

    public bool CanContinue
    {
      get { return View.CanContinue; }
    }

    public void OnEnter()
    {
      View.OnEnter();
    }

    public void OnLeave()
    {
      View.OnLeave();
    }

    public void OnReady()
    {
      View.OnReady();
    }
  }
}
