using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class ShellService : IShell, IUIShell
  {
    private readonly StudioInitParameters parameters;

    public ShellService(StudioInitParameters parameters)
    {
      this.parameters = parameters;
    }

    public string ApplicationName
    {
      get { return parameters.ApplicationName; }
    }

    public IProductInfo ProductInfo
    {
      get { return parameters.ProductInfo; }
    }

    public StudioInitParameters InitParameters
    {
      get { return parameters; }
    }

    public IdeType IdeType
    {
      get { return IdeType.Standalone; }
    }

    public CultureInfo Culture
    {
      get { return CultureInfo.CurrentUICulture; }
    }

    public CultureInfo LocaleInfo
    {
      get { return CultureInfo.CurrentCulture; }
    }

    public string GetRegistryRoot()
    {
      return "Software\\Devart\\" + ApplicationName + "\\";
    }

    public void Restart()
    {
      Application.Restart();
    }

    public void OpenFilesViaOpenDialog(IWin32Window owner, out Encoding encoding, string filter)
    {
      encoding = null;
      using (OpenFileDialog dialog = new OpenFileDialog { Filter = filter, Multiselect = true })
      {
        if (dialog.ShowDialog(owner) != DialogResult.OK)
          return;
        foreach (string file in dialog.FileNames)
          StudioShell.Current?.OpenFile(file);
      }
    }

    public IDocumentWindow OpenEditor(string moniker, Guid editorFactoryId, IDocumentData data, bool activate)
    {
      IDocument document = ServiceManager.Documents.CreateDocument(moniker, data);
      if (document != null && System.IO.File.Exists(moniker))
        ServiceManager.GetService<IRecentFilesService>().Add(moniker);
      return document == null ? null : ServiceManager.Windows.CreateDocumentWindow(document);
    }

    public void Load()
    {
    }

    public void Unload()
    {
    }
  }
}
