namespace Devart.SytaTor.Compare.Wizards
{
  public abstract partial class DatabaseComparisonOptionsPage
  {
    public string OptionsId
    {
      get { return optionsId; }
      set { optionsId = value; }
    }
  }
}
