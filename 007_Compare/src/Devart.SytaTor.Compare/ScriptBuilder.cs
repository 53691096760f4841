using System;
using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class ScriptBuilder : IScriptBuilder
  {
    private readonly Action<string> execute;

    public ScriptBuilder(Action<string> execute)
    {
      this.execute = execute;
    }

    public TextWriter ScriptWriter { get; set; }

    public bool ExcludeComments { get; set; }

    public void ProcessComment(string comment, bool newLine)
    {
      if (ScriptWriter == null || ExcludeComments)
        return;
      ScriptWriter.Write("-- " + comment);
      if (newLine)
        ScriptWriter.WriteLine();
    }

    public void ProcessCustomStatement(string statement, IOptionGroup options)
    {
      if (ScriptWriter != null)
      {
        ScriptWriter.WriteLine(statement.TrimEnd().EndsWith(";") ? statement : statement + ";");
      }
      if (execute != null)
        execute(statement);
    }
  }
}
