namespace Devart.SytaTor.DataGeneration.Views
{
  public interface IWizardPageView
  {
    string HelpKeyword { get; }

    bool CanContinue { get; }

    void OnEnter();

    void OnLeave();

    void OnReady();
  }

  public interface IWizardPageView<TPresenter> : IWizardPageView
  {
    TPresenter Presenter { get; set; }
  }
}
