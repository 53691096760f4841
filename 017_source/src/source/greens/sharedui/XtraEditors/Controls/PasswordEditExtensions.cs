using Devart.Shell.UI.XtraEditors;

namespace Devart.Shell.UI.Internal
{
  internal static class PasswordEditExtensions
  {
    public static bool HideTextFromScreenReader(this DPasswordEdit edit)
    {
      return !edit.IsEditValueAssigning;
    }
  }
}
