using System.Drawing;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class ComparisonError : IError
  {
    public ComparisonError(IErrorProvider provider, ErrorCategory category, string description, string moniker, Rectangle span)
    {
      Provider = provider;
      Category = category;
      Description = description;
      Moniker = moniker;
      Span = span;
    }

    public ComparisonError(IErrorProvider provider, ErrorCategory category, string description, string moniker, IComparisonObject comparisonObject)
    {
      Provider = provider;
      Category = category;
      Description = description;
      Moniker = moniker;
      ComparisonObject = comparisonObject;
    }

    public IErrorProvider Provider { get; private set; }

    public ErrorCategory Category { get; private set; }

    public string Description { get; private set; }

    public string Moniker { get; private set; }

    public string Location
    {
      get { return Moniker; }
    }

    public Rectangle Span { get; private set; }

    public IComparisonObject ComparisonObject { get; private set; }
  }
}
