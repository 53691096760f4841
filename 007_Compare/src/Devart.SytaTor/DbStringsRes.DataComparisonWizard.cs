namespace Devart.SytaTor
{
  public static partial class DbStringsRes
  {
    public static string AbortWizard
    {
      get { return "Are you sure you want to abort the wizard?"; }
    }
  }
}
