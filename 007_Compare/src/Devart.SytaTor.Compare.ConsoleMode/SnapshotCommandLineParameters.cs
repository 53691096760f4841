using System;
using System.Text;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class SnapshotCommandLineParameters : ConnectableCommandLineParameters
  {
    public Guid ProviderId { get; set; }

    public Form Parent { get; set; }

    public string File { get; set; }

    public bool NeedCompress { get; set; }

    public bool NeedDecrypt { get; set; }
  }

  public class ScriptsFolderCommandLineParameters : ConnectableCommandLineParameters
  {
    public Guid ProviderId { get; set; }

    public Form Parent { get; set; }

    public string Path { get; set; }

    public bool IncludeData { get; set; }

    public bool ShouldClearFolder { get; set; }

    public bool NeedDecrypt { get; set; }
  }

  public class SnapshotCommandLineGenerator : BaseCommandLineGenerator
  {
    public SnapshotCommandLineGenerator(IIocContainer container, SnapshotCommandLineParameters parameters)
      : base(container, parameters)
    {
    }

    public override string MainArgument
    {
      get { return "snapshot"; }
    }

    protected override void AppendAttributeText(StringBuilder sb, string attributeName)
    {
      SnapshotCommandLineParameters parameters = (SnapshotCommandLineParameters)Parameters;
      if (attributeName == "file" && !string.IsNullOrEmpty(parameters.File))
        AppendFormatedAttributeText(sb, attributeName, parameters.File);
      else if (attributeName == "compress")
        AppendFormatedAttributeText(sb, attributeName, parameters.NeedCompress ? "yes" : "no");
      else
        base.AppendAttributeText(sb, attributeName);
    }
  }

  public class ScriptsFolderCommandLineGenerator : BaseCommandLineGenerator
  {
    public ScriptsFolderCommandLineGenerator(IIocContainer container, ScriptsFolderCommandLineParameters parameters)
      : base(container, parameters)
    {
    }

    public override string MainArgument
    {
      get { return "scriptsfolder"; }
    }

    protected override void AppendAttributeText(StringBuilder sb, string attributeName)
    {
      ScriptsFolderCommandLineParameters parameters = (ScriptsFolderCommandLineParameters)Parameters;
      if (attributeName == "path" && !string.IsNullOrEmpty(parameters.Path))
        AppendFormatedAttributeText(sb, attributeName, parameters.Path);
      else if (attributeName == "includedata" || attributeName == "clearfolder")
        AppendFormatedAttributeText(sb, attributeName, (attributeName == "includedata" ? parameters.IncludeData : parameters.ShouldClearFolder) ? "yes" : "no");
      else
        base.AppendAttributeText(sb, attributeName);
    }
  }
}
