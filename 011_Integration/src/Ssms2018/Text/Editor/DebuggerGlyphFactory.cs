using System.Windows;
using Devart.Shell;
using Devart.Shell.Common;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Editor
{
  public class DebuggerGlyphFactory: IGlyphFactory
  {
    public UIElement GenerateGlyph(IWpfTextViewLine line, IGlyphTag tag)
    {
      FrameworkElement element = null;
      
      if (tag is DebuggerGlyphTag gtag)
      {
        switch (gtag.Type)
        {
          case TextMarkerType.CurrentStackFrame:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(710));
            }
            break;
          case TextMarkerType.TopStackFrame:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(711));
            }
            break;
          case TextMarkerType.Breakpoint:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(712));
            }
            break;
          case TextMarkerType.DisabledBreakpoint:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(713));
            }
            break;
          case TextMarkerType.ErrorBreakpoint:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(715));
            }
            break;
          case TextMarkerType.WarningBreakpoint:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(714));
            }
            break;
        }
      }

      element.Width = 16;
      element.Height = 16;

      return element;
    }
  }
}
