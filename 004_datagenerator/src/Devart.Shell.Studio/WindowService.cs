using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class WindowService : IWindowService
  {
    private readonly Dictionary<Guid, Func<IToolWindow>> toolWindowFactories = new Dictionary<Guid, Func<IToolWindow>>();
    private readonly Dictionary<Guid, IToolWindow> toolWindows = new Dictionary<Guid, IToolWindow>();

    private readonly List<IDocumentWindow> documentWindows = new List<IDocumentWindow>();

    public event WindowEventHandler WindowActivated;

    public event WindowEventHandler WindowDeactivated;

    public Form MainForm { get; set; }

    public IEnumerable<IDocumentWindow> DocumentWindows
    {
      get { return documentWindows; }
    }

    public IWindow ActiveWindow { get; private set; }

    public IDocumentWindow CreateDocumentWindow(IDocument document)
    {
      DocumentWindow window = new DocumentWindow(document, MainForm);
      documentWindows.Add(window);
      window.Closed += (s, e) =>
      {
        documentWindows.Remove(window);
        if (!documentWindows.Any(w => w.Document == document))
          (ServiceManager.Documents as DocumentService)?.Remove(document);
        if (ActiveWindow == window)
          ActiveWindow = null;
        WindowDeactivated?.Invoke(window);
      };
      window.Activated += (s, e) => SetActive(window);
      window.Show();
      SetActive(window);
      return window;
    }

    private void SetActive(IWindow window)
    {
      if (ActiveWindow == window)
        return;
      if (ActiveWindow != null)
        WindowDeactivated?.Invoke(ActiveWindow);
      ActiveWindow = window;
      WindowActivated?.Invoke(window);
    }

    public IWin32Window DialogOwner
    {
      get { return MainForm; }
    }

    public void RegisterToolWindow(Guid id, Func<IToolWindow> factory)
    {
      toolWindowFactories[id] = factory;
    }

    public IToolWindow FindToolWindow(Guid id)
    {
      IToolWindow window;
      if (toolWindows.TryGetValue(id, out window))
        return window;
      Func<IToolWindow> factory;
      if (!toolWindowFactories.TryGetValue(id, out factory))
        return null;
      window = factory();
      toolWindows[id] = window;
      return window;
    }

    public void Load()
    {
    }

    public void Unload()
    {
      toolWindows.Clear();
    }
  }
}
