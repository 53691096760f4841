using DevExpress.XtraEditors;
using System.Linq;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  /// Provides extension methods for the <see cref="ButtonEdit"/> control.
  /// </summary>
  public static class ButtonEditExtensions
  {
    /// <summary>
    /// Performs a click action for the <see cref="ButtonEdit"/>, if a default button is defined.
    /// </summary>
    /// <param name="self">The self.</param>
    public static void PerformDefaultButtonClick(this ButtonEdit self)
    {
      var defaultButton = self.Properties.Buttons.FirstOrDefault(b => b.IsDefaultButton);
      if (defaultButton != null)
      {
        self.PerformClick(defaultButton);
      }
    }
  }
}
