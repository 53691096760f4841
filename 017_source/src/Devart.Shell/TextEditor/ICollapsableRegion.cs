using Devart.Shell.Common.Utils;

namespace Devart.Shell
{
  public interface ICollapsableRegion
  {
    bool IsCollapsed { get; set; }

    TextSpan Span { get; }
  }
}
