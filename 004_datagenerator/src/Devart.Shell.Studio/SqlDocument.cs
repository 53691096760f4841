using System;
using System.IO;
using System.Windows.Forms;
using Devart.SytaTor;

namespace Devart.Shell.Studio
{
  public class SqlDocument : TextEditorDocumentBase, ISqlDocument, IServiceProvider
  {
    public SqlDocument(string moniker, IDocumentData data)
      : base(null, TextEditorType.Sql)
    {
      Moniker = moniker;
      Data = data;
      if (File.Exists(moniker))
        Load(moniker);
    }

    public string Moniker { get; private set; }

    public string Name
    {
      get { return Path.GetFileName(Moniker); }
    }

    public IDocumentData Data { get; private set; }

    public IDataConnectionSupport ConnectionSupport { get; set; }

    public string DatabaseName { get; set; }

    public override void Save(string fileName)
    {
      base.Save(fileName);
      Moniker = fileName;
    }

    public object GetService(Type serviceType)
    {
      return serviceType == typeof(Control) ? Editor : null;
    }
  }
}
