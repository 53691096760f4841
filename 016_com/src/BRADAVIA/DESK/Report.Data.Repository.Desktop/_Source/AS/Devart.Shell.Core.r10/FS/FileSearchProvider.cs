/*
 * Walks the semicolon-separated folder set from the find/replace parameters and hands out one
 * search target per matching file. GetNextTarget takes the next path from the active FilesProvider
 * enumerator or, once that is drained, from the folder list. A file path becomes the searchable
 * view of its open document or a new FileItem, and a directory path swaps in a new FilesProvider.
 * A parameter change that matters restarts the walk. Closing the document behind the current
 * target advances the walk to the next target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Devart.Shell.Common.Editors.Text.Editor;
using Devart.Shell.Common.FindReplace.Engines;

namespace Devart.Shell.Common
{
  public class FileSearchProvider : ITextSearchProviderEx, ITextSearchProvider
  {
    private IFindReplaceParameters parameters;
    private string currentFolders;
    private string fileMask;
    private bool incSubfolders;
    private List<string> allFolders;
    private int currentFolder;
    private IEnumerator<string> files;
    private ITextSearchProvider currentTarget;
    private int itemCount;

    public FileSearchProvider(IFindReplaceParameters parameters)
    {
      this.parameters = parameters;
      // If the folder set is empty, allFolders stays null and GetNextTarget returns null at once.
      this.RetreiveParameters();
      parameters.Changed += new EventHandler<FindReplaceParametersChangedEventArgs>(this.DoOnParametersChanged);
      // The closed-document handler is registered only once the document service exists.
      ServiceManager.DoWhenServiceCreated<IDocumentService>(new Action<IDocumentService>(this.RegisterEvents), null);
    }

    public int ItemCount
    {
      get
      {
        return this.itemCount;
      }
      private set
      {
        this.itemCount = value;
      }
    }

    public ITextSearchProvider NextTarget
    {
      get
      {
        // Reading this property advances the walk, and SetCurrent disposes the previous target if
        // it was a FileItem.
        this.SetCurrent(this.GetNextTarget());
        return this.currentTarget;
      }
    }

    public ITextSearchProvider SearchTarget
    {
      get
      {
        // With no current target, the walk restarts from the first folder and NextTarget fetches
        // the first file.
        if (this.currentTarget == null)
          this.Reset();
        return this.currentTarget == null ? this.NextTarget : this.currentTarget;
      }
    }

    public bool ChangeTarget(ITextSearchProvider target)
    {
      // Stores the target's own SearchTarget, not the target passed in.
      this.SetCurrent(target.SearchTarget);
      return true;
    }

    public void Reset()
    {
      this.currentFolder = 0;
      this.ItemCount = 0;
      this.files = (IEnumerator<string>) null;
      this.SetCurrent((ITextSearchProvider) null);
    }

    private void SetCurrent(ITextSearchProvider tgt)
    {
      // This guard keeps a target from being disposed when it is set again while still in use.
      if (this.currentTarget == tgt)
        return;
      if (this.currentTarget is FileItem currentTarget)
        currentTarget.Dispose();
      this.currentTarget = tgt;
    }

    private ITextSearchProvider GetNextTarget()
    {
      string path = (string) null;
      // For folders "C:\a;C:\b", the directory C:\a becomes a FilesProvider whose files come out
      // one by one before C:\b is taken.
      if (this.files != null && this.files.MoveNext())
        path = this.files.Current;
      else if (this.allFolders != null && this.currentFolder < this.allFolders.Count)
        path = this.allFolders[this.currentFolder++];
      if (path == null)
        return (ITextSearchProvider) null;
      if (File.Exists(path))
      {
        // The count includes files served by an open document.
        ++this.ItemCount;
        return this.GetDocTarget(path) ?? (ITextSearchProvider) new FileItem(path, 0);
      }
      if (Directory.Exists(path))
      {
        this.files = (IEnumerator<string>) new FileSearchProvider.FilesProvider(path, this.parameters.FileMask, this.incSubfolders);
        return this.GetNextTarget();
      }
      // Paths that are neither a file nor a directory, such as an empty entry from a trailing ';',
      // are skipped by recursing.
      return this.GetNextTarget();
    }

    private ITextSearchProvider GetDocTarget(string path)
    {
      // Off the UI thread, or with no invoker, open documents are not consulted and a FileItem for
      // the file is returned instead.
      if (ServiceManager.SyncInvoke?.InvokeRequired ?? true)
        return (ITextSearchProvider) null;
      IDocument document = ServiceManager.Documents.FindDocument(path);
      if (document != null && document.Window != null && (document.Window.ActiveView != null && document.Window.ActiveView.Control != null) && document.Window.ActiveView.Control is ITextSearchProvider control)
        return control.SearchTarget;
      return (ITextSearchProvider) null;
    }

    private void RetreiveParameters()
    {
      this.fileMask = this.parameters.FileMask;
      this.currentFolders = this.parameters.CurrentFolderSet == null ? (string) null : this.parameters.CurrentFolderSet.Folders;
      this.incSubfolders = (this.parameters.Options & FindReplaceOptions.IncludeSubfolders) != 0;
      if (string.IsNullOrEmpty(this.currentFolders))
        return;
      this.allFolders = new List<string>((IEnumerable<string>) this.currentFolders.Split(';'));
    }

    private void DoOnParametersChanged(object sender, EventArgs e)
    {
      string currentFolders = this.parameters.CurrentFolderSet == null ? (string) null : this.parameters.CurrentFolderSet.Folders;
      // The comparisons ignore case, so the walk restarts only when the folders, mask or subfolder
      // flag really differ.
      if (string.Compare(this.currentFolders, currentFolders, true) == 0 && string.Compare(this.fileMask, this.parameters.FileMask, true) == 0 && this.incSubfolders == ((this.parameters.Options & FindReplaceOptions.IncludeSubfolders) != 0))
        return;
      this.Reset();
      this.RetreiveParameters();
    }

    private void DoOnDocumentClosed(IDocument doc)
    {
      if (doc.Moniker != (this.currentTarget as ISearchable)?.Moniker)
        return;
      // This assigns the field directly, bypassing SetCurrent, so nothing is disposed here.
      this.currentTarget = this.GetNextTarget();
    }

    private void RegisterEvents(IDocumentService service) => service.DocumentClosed += new DocumentEventHandler(this.DoOnDocumentClosed);

    /// <summary>
    /// Enumerates the files of one directory for each mask in turn, chaining one enumeration after
    /// another.
    /// </summary>
    private class FilesProvider : IEnumerator<string>, IDisposable, System.Collections.IEnumerator
    {
      private string path;
      private string[] masks;
      private SearchOption searchOption;
      private IEnumerator<string> files;
      private int index;

      public FilesProvider(string path, string mask, bool incSubfolders)
      {
        this.path = path;
        // An empty mask matches every file, and "*.cs; *.txt" gives two masks that are trimmed
        // when used.
        this.masks = string.IsNullOrEmpty(mask) ? new string[1]
        {
          "*"
        } : mask.Split(';');
        this.searchOption = incSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
      }

      public string Current => this.files?.Current;

      public void Dispose() => this.Reset();

      object System.Collections.IEnumerator.Current => this.files?.Current;

      public bool MoveNext()
      {
        if (this.files == null)
          this.files = (IEnumerator<string>) Directory.EnumerateFiles(this.path, this.masks[this.index].Trim(), this.searchOption).GetEnumerator();
        int num = this.files.MoveNext() ? 1 : 0;
        // For masks ["*.cs","*.txt"], once the last .cs file is passed, index becomes 1 and *.txt
        // is enumerated. After that, index becomes 2 and false is returned.
        if (num == 0)
        {
          ++ this.index;
          if (this.index < this.masks.Length)
          {
            this.files = (IEnumerator<string>) null;
            return this.MoveNext();
          }
        }
        return num != 0;
      }

      public void Reset()
      {
        // Rewinds to the first mask and disposes the active enumeration, so the next MoveNext
        // starts over.
        this.index = 0;
        if (this.files != null)
          this.files.Dispose();
        this.files = (IEnumerator<string>) null;
      }
    }
  }
}
