/*
 * Builds the margin glyph for a DebuggerGlyphTag by switching on its marker kind and loading one
 * of several XAML images from the shared image service. Several kinds share one image. For
 * example, a DataTip marker gets the same image as TopStackFrame, and the plain, dark-text and
 * active dark-text breakpoint kinds all share one.
 */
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
          case TextMarkerType.ImportedBlame:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(710));
            }
            break;
          case TextMarkerType.TopStackFrame:
          case TextMarkerType.DataTip:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(711));
            }
            break;
          case TextMarkerType.Breakpoint:
          case TextMarkerType.BreakpointDarkText:
          case TextMarkerType.ActiveBreakpointDarkText:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(712));
            }
            break;
          case TextMarkerType.DisabledBreakpoint:
          case TextMarkerType.StaticBreakpointDarkText:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(713));
            }
            break;
          case TextMarkerType.ErrorBreakpoint:
          case TextMarkerType.ErrorBreakpointDarkText:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(715));
            }
            break;
          // WarningBreakpoint has no dark-text counterpart here, unlike the plain and error
          // breakpoint kinds.
          case TextMarkerType.WarningBreakpoint:
            {
              element = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(714));
            }
            break;
        }
      }

      // The fixed 16 by 16 size makes every glyph fill the same square in the margin, whatever
      // dimensions the loaded XAML declares.
      element.Width = 16;
      element.Height = 16;

      return element;
    }
  }
}
