namespace Devart.Shell.Wizards
{
  public partial class Wizard
  {
    public void UpdatePages()
    {
      UpdateButtons();
    }
  }
}
