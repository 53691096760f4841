using System.Drawing;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class ComparisonError : Error
  {
    public ComparisonError(IErrorProvider provider, ErrorCategory category, string description, string moniker, Rectangle span)
      : base(provider, category, description, moniker, span)
    {
    }

    public ComparisonError(IErrorProvider provider, ErrorCategory category, string description, string moniker, IComparisonObject comparisonObject)
      : base(provider, category, description, moniker, Rectangle.Empty)
    {
      ComparisonObject = comparisonObject;
    }

    public IComparisonObject ComparisonObject { get; private set; }
  }
}
