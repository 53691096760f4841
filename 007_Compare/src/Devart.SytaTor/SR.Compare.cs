namespace Devart.SytaTor
{
  internal static partial class SR
  {
    public static string CancelOperationQuestion
    {
      get { return "Do you want to cancel the operation?"; }
    }

    public static string FindCmdText
    {
      get { return "Find"; }
    }

    public static string ErrorNavigationFailedExists
    {
      get { return "The error cannot be navigated to: the file it refers to does not exist."; }
    }
  }
}
