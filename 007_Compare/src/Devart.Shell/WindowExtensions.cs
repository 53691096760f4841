namespace Devart.Shell
{
  public static class WindowExtensions
  {
    public static void ShowNoActivate(this IWindow window)
    {
      if (window != null && !window.Visible)
        window.Show();
    }
  }
}
