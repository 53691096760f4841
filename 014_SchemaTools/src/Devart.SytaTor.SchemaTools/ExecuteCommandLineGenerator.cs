using System.Globalization;
using System.Text;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class ExecuteCommandLineGenerator : BaseCommandLineGenerator
  {
    public ExecuteCommandLineGenerator(IIocContainer container, ExecuteCommandLineParameters parameters)
      : base(container, parameters)
    {
    }

    public override string MainArgument
    {
      get { return "execute"; }
    }

    protected override void AppendAttributeText(StringBuilder sb, string attributeName)
    {
      ExecuteCommandLineParameters parameters = (ExecuteCommandLineParameters)Parameters;
      switch (attributeName)
      {
        case "inputfile":
          AppendFormatedAttributeText(sb, attributeName, parameters.InputFile);
          break;
        case "encoding":
          if (parameters.Encoding != null)
            AppendFormatedAttributeText(sb, attributeName, parameters.Encoding.CodePage.ToString(CultureInfo.InvariantCulture));
          break;
        case "zippassword":
          AppendFormatedAttributeText(sb, attributeName, parameters.ZipPassword);
          break;
        case "errormode":
          AppendFormatedAttributeText(sb, attributeName, parameters.ErrorHandlingMode.ToString().ToLowerInvariant());
          break;
        default:
          base.AppendAttributeText(sb, attributeName);
          break;
      }
    }
  }
}
