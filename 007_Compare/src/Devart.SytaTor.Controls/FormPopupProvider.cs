using Devart.Shell.Common;

namespace Devart.SytaTor.Controls
{
  public abstract class FormPopupProvider : PopupProvider
  {
    protected abstract ShowPopupWindowForm CreatePopupWindow();
  }
}
