using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface IScriptBuilder
  {
    TextWriter ScriptWriter { get; set; }

    void ProcessComment(string comment, bool newLine);

    void ProcessCustomStatement(string statement, IOptionGroup options);
  }
}
