// Stand-in for DevExpress.Accessibility.ButtonControlAccessible (DevExpress is not served): the accessible of a button control: its text, push-button role and state.
using System.Windows.Forms;

namespace DevExpress.Accessibility
{
  public class ButtonControlAccessible : BaseAccessible
  {
    public ButtonControlAccessible(Control control)
    {
      Control = control;
    }

    public Control Control { get; private set; }

    protected override string GetName()
    {
      return Control.AccessibleName ?? Control.Text;
    }

    protected override AccessibleRole GetRole()
    {
      return AccessibleRole.PushButton;
    }

    protected override AccessibleStates GetState()
    {
      AccessibleStates state = AccessibleStates.Focusable;
      if (!Control.Enabled)
        state |= AccessibleStates.Unavailable;
      if (Control.Focused)
        state |= AccessibleStates.Focused;
      return state;
    }
  }
}
