using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell.Studio
{
  public class StudioCommandLine : ICommandLine, IOutput
  {
    private class Option : ICommandLineOption
    {
      public string Name { get; set; }

      public string Value { get; set; }
    }

    private readonly List<ICommandLineOption> options = new List<ICommandLineOption>();

    public StudioCommandLine(IEnumerable<string> args)
    {
      foreach (string arg in args.Where(a => a.StartsWith("/") || a.StartsWith("-")))
      {
        string text = arg.Substring(1);
        int separator = text.IndexOf(':');
        string name = separator < 0 ? text : text.Substring(0, separator);
        string value = separator < 0 ? null : text.Substring(separator + 1).Trim('"');
        if (Argument == null && value == null)
          Argument = name;
        else
          options.Add(new Option { Name = name, Value = value });
      }
    }

    public string Argument { get; private set; }

    public IEnumerable<ICommandLineOption> Options
    {
      get { return options; }
    }

    public void WriteMessage(string message)
    {
      Console.Out.WriteLine(message);
    }

    public void WriteSuccess(string message)
    {
      Console.Out.WriteLine(message);
    }

    public void WriteError(string message)
    {
      Console.Error.WriteLine(message);
    }
  }
}
