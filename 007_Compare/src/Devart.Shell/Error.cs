using System.Drawing;
using Devart.Shell.Common.Utils;

namespace Devart.Shell
{
  public class Error : IError
  {
    public Error(IErrorProvider errorProvider, ErrorCategory category, string description, string moniker, TextSpan span)
      : this(errorProvider, category, description, moniker, span.ToRect())
    {
    }

    protected Error(IErrorProvider errorProvider, ErrorCategory category, string description, string moniker, Rectangle span)
    {
      ErrorProvider = errorProvider;
      Category = category;
      Description = description;
      Moniker = moniker;
      Span = span;
    }

    public IErrorProvider ErrorProvider { get; set; }

    public ErrorCategory Category { get; private set; }

    public string Description { get; private set; }

    public string Moniker { get; private set; }

    public string Location
    {
      get { return Moniker; }
    }

    public Rectangle Span { get; private set; }
  }
}
