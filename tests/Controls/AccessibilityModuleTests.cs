using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Core.Events;
using Devart.Shell.Studio;
using Devart.Shell.UI.Accessibility;
using Xunit;

namespace Tests.Controls
{
  public class AccessibilityModuleTests
  {
    [Fact]
    public void ProxyFormCollectsTheAccessibilityObjectsOfNonAccessibleFormsWhileTheyAreShown()
    {
      ServiceManager.RegisterService<IEventsService>(new EventsService());
      try
      {
        using (MainAccessibilityForm proxy = new MainAccessibilityForm())
        using (Form dialog = new Form())
        {
          proxy.Show();
          NonAccessibleFormVisibilityChangedEventArgs args = new NonAccessibleFormVisibilityChangedEventArgs(dialog);

          ServiceManager.Events.GetEvent<NonAccessibleFormShown>().Publish(args);
          Assert.Equal(1, proxy.AccessibilityObject.GetChildCount());
          Assert.Same(dialog.AccessibilityObject, proxy.AccessibilityObject.GetChild(0));

          ServiceManager.Events.GetEvent<NonAccessibleFormClosed>().Publish(args);
          Assert.Equal(0, proxy.AccessibilityObject.GetChildCount());
          proxy.Close();
        }
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
      }
    }
  }
}
