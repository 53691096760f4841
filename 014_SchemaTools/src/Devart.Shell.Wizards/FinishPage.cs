namespace Devart.Shell.Wizards
{
  public class FinishPage : ProgressPage
  {
    public FinishPage(IWizard wizard)
      : base(wizard)
    {
    }
  }
}
