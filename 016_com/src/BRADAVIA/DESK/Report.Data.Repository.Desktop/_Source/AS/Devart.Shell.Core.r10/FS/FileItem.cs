/*
 * Represents one file on disk as a node in a hierarchy and lets that node be renamed, deleted,
 * dragged and searched. Renaming, deleting and the drag-data properties check the disk each time
 * through Exists, so they follow the file's current state. Find keeps a FindTextInFileEngine in
 * fileWrapper so that later FindNext calls continue the same search, and ReleaseFile or Dispose
 * frees it. FindAll and ReplaceAll use their own short-lived engines. Navigating to a match opens
 * the file in a text editor and hands the work to that editor's search target. ReplaceAll writes
 * into a temporary file and then swaps it over the original.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Devart.Shell.Common.Document;
using Devart.Shell.Common.FindReplace.Engines;
using Devart.Shell.Common.Utils;

namespace Devart.Shell.Common
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public class FileItem : Node, IFileSystemObject, ITextSearchProvider, ISearchable, IDisposable
  {
    #region ..'   Private fields   '..
    private string _filePath;
    private string _fileName;
    protected string objectType;
    /// <summary>
    /// Engine shared by Find and FindNext; null until Find runs and again after ReleaseFile.
    /// </summary>
    private FindTextInFileEngine fileWrapper;
    #endregion
    #region ..' Common Properties '..
    /// <summary>
    /// Read from disk only in the constructor and only when the file exists, so it stays at the
    /// default DateTime otherwise; Equals compares it.
    /// </summary>
    private DateTime modificationTime;
    [Browsable(false)]
    public DateTime ModificationTime
    {
      get
      {
        return this.modificationTime;
      }
      set
      {
        this.modificationTime = value;
      }
    }
    #endregion // Common Properties
    #region ..' Constructors '..
    /// <summary>
    /// Custom clipboard format under which CreateDataObject stores the node itself.
    /// </summary>
    protected string dataFormat = "CF_FILESYSTEM_OBJECT";

    /// <summary>
    /// The base gets null, and then NodeObject is pointed back at this item, so the node's object
    /// is the FileItem itself.
    /// </summary>
    public FileItem(string filePath, int iconIndex)
      : base(null)
    {
      this.NodeObject = this;
      this.iconIndex = iconIndex;
      this._filePath = filePath;
      if (Exists)
        this.ModificationTime = File.GetLastWriteTime(filePath);
      this.objectType = "FileItem";
    }

    #endregion // Constructors
    #region ..'   Public members  '..
    #region ..' Overriden Methods '..
    /// <summary>
    /// Two items are equal when they are the same reference, or when they have the same path and
    /// the same recorded write time, so an item re-created after the file changed compares unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (this == obj)
        return true;
      FileItem newFileItem = obj as FileItem;
      if (newFileItem == null)
        return false;
      return this.ModificationTime == newFileItem.ModificationTime && this.Path == newFileItem.Path;
    }

    public override int GetHashCode() => this.Path.GetHashCode();

    /// <summary>
    /// Fills an existing instance; iconIndex, objectType and the search engine are not copied, so
    /// the target keeps its own.
    /// </summary>
    public virtual void CopyTo(FileItem newFileItem)
    {
      newFileItem.ModificationTime = this.ModificationTime;
      newFileItem._filePath = this._filePath;
      newFileItem._fileName = this._fileName;
      newFileItem.overlayIndex = this.overlayIndex;
      newFileItem.ParentHierarchy = this.ParentHierarchy;
      newFileItem.ParentNode = this.ParentNode;
    }

    public override string ToString() => this.Name;
    #endregion // Overriden Methods
    #region ..' Properties '..

    [Browsable(false)]
    public override object BrowseObject => BrowseComponentBuilder.GetBrowseComponent(this.objectType, this, this.Name, false);

    [Browsable(false)]
    public override bool CanDeleteNode => true;

    [Browsable(false)]
    public override bool CanEditText => this.Exists;

    /// <summary>
    /// OverlayIndex returns 45 whenever the file is missing, so a missing file yields no drag data.
    /// </summary>
    [Browsable(false)]
    public override bool HasDataObject => this.OverlayIndex != 45;

    [Browsable(false)]
    public override string EditText
    {
      get
      {
        return this._fileName;
      }
      set
      {
        // Trailing whitespace is trimmed, and an empty or unchanged result is ignored, so clearing
        // the label leaves the file untouched.
        string text = value.TrimEnd();
        if (text == string.Empty || this._fileName == text)
          return;
        this.Rename(text);
      }
    }
    #endregion // Properties
    #region ..' Methods '..
    /// <summary>
    /// Keeps the directory and swaps only the name, e.g. C:\a\old.txt with "new.txt" becomes
    /// C:\a\new.txt. A failed move throws before the fields change, so the node keeps its old path.
    /// A missing file is not moved, but the node still takes the new path.
    /// </summary>
    protected virtual void Rename(string text)
    {
      string destFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this._filePath), text);
      if (this._filePath == destFileName)
        return;
      if (this.CanEditText)
      {
        try
        {
          File.Move(this._filePath, destFileName);
        }
        catch (Exception ex)
        {
          throw new MessageException(ex.Message, ex);
        }
      }
      this._filePath = destFileName;
      this._fileName = System.IO.Path.GetFileName(this._filePath);
      // Lets the hierarchy redraw the node with its new name and state.
      this.ParentHierarchy.UpdateNodeStatus(this);
    }

    [Browsable(false)]
    public override int OverlayIndex => !this.Exists ? 45 : this.overlayIndex;

    public override IDataObject CreateDataObject()
    {
      DataObject data = new DataObject(this.dataFormat, this);
      // The path is also stored as plain Unicode text, so text drop targets receive the full path.
      data.SetData(DataFormats.UnicodeText, (object) this.Path);
      return (IDataObject) data;
    }

    /// <summary>
    /// The read-only bit is cleared first because File.Delete refuses read-only files; resetting to
    /// Normal drops the other attributes too. The node is removed from its parent, which must be a
    /// FolderItem, only if no exception was thrown.
    /// </summary>
    public override void OnDelete(bool deleteNodeObject)
    {
      if (deleteNodeObject)
      {
        try
        {
          if (this.Exists)
          {
            if ((File.GetAttributes(this._filePath) & FileAttributes.ReadOnly) != 0)
              File.SetAttributes(this._filePath, FileAttributes.Normal);
          }
          File.Delete(this._filePath);
        }
        catch (Exception ex)
        {
          throw new MessageException(ex.Message, ex);
        }
      }
      ((FolderItem) this.ParentNode).Remove((object) this);
    }
    #endregion // Methods
    #endregion // Public members

    #region Implementation of IFileSystemObject

    public virtual string Path
    {
      get
      {
        return this._filePath;
      }
      set
      {
        this._filePath = value;
      }
    }

    [Browsable(false)]
    public string Name
    {
      get
      {
        // Derived from Path on first use and cached; a later change through the Path setter
        // doesn't recompute it.
        if (string.IsNullOrEmpty(this._fileName))
          this._fileName = System.IO.Path.GetFileName(this.Path);
        return this._fileName;
      }
      set
      {
        this._fileName = value;
      }
    }

    [Browsable(false)]
    IFileSystemObject IFileSystemObject.Parent
    {
      get
      {
        return (IFileSystemObject) this.ParentNode;
      }
      set
      {
        this.ParentNode = (INode) value;
      }
    }

    [Browsable(false)]
    public virtual bool Exists
    {
      get
      {
        // Hits the disk on every call, so CanEditText, OverlayIndex and HasDataObject all track
        // the file's current presence.
        return File.Exists(this.Path);
      }
    }

    #endregion

    #region Implementation of IDisposable

    public void Dispose() => this.ReleaseFile();

    #endregion

    #region Implementation of IFileSystemObject

    /// <summary>
    /// Calling this again after the field is cleared does nothing.
    /// </summary>
    public void ReleaseFile()
    {
      if (this.fileWrapper != null)
        this.fileWrapper.Dispose();
      this.fileWrapper = (FindTextInFileEngine) null;
    }
    #endregion

    #region Implementation of ITextSearchProvider
    #region Properties

    [Browsable(false)]
    public int ItemCount => 1;

    [Browsable(false)]
    public ITextSearchProvider NextTarget => (ITextSearchProvider) null;

    [Browsable(false)]
    public ITextSearchProvider SearchTarget => (ITextSearchProvider) this;

    [Browsable(false)]
    public FindReplaceOperations SupportedOperations => FindReplaceOperations.Find | FindReplaceOperations.FindAll | FindReplaceOperations.Replace;

    #endregion // Properties
    #region Methods
    /// <summary>
    /// Replaces fileWrapper with an engine for these parameters and returns the first match;
    /// FindNext continues from there.
    /// </summary>
    public bool Find(IFindReplaceParameters parameters)
    {
      this.fileWrapper = new FindTextInFileEngine((ISearchable) this, parameters);
      return this.FindNext();
    }

    /// <summary>
    /// Uses its own engine, disposed after the scan, and leaves fileWrapper alone.
    /// </summary>
    public bool FindAll(IFindReplaceParameters parameters, ISearchResultSet results)
    {
      using (FindTextInFileEngine findTextInFileEngine = new FindTextInFileEngine((ISearchable) this, parameters))
        return findTextInFileEngine.FindAll(results);
    }

    /// <summary>
    /// Returns false before any Find, after ReleaseFile, or when the engine returns an empty span.
    /// </summary>
    public bool FindNext() => this.fileWrapper != null && !this.fileWrapper.Find().IsEmpty;

    /// <summary>
    /// Opens or activates the file's editor; if no text-editor search target can be obtained, it
    /// does nothing.
    /// </summary>
    public void GoToResult(ISearchResult searchResult)
    {
      ISearchable editorSearchTarget = this.OpenAndGetEditorSearchTarget();
      if (editorSearchTarget == null)
        return;
      editorSearchTarget.GoToResult(searchResult);
    }

    public void HighlightMatch(TextSpan matchSpan)
    {
      ISearchable editorSearchTarget = this.OpenAndGetEditorSearchTarget();
      if (editorSearchTarget == null)
        return;
      editorSearchTarget.HighlightMatch(matchSpan);
    }

    /// <summary>
    /// Marking and single replacement aren't done at file level: zero items are marked and false is
    /// reported.
    /// </summary>
    public int MarkAll(IFindReplaceParameters parameters, bool clearPrevious) => 0;

    public bool ReplaceCurrent(IFindReplaceParameters parameters) => false;

    /// <summary>
    /// The engine writes its output into a unique temp file and returns the replacement count. A
    /// cancelled run returns that count without touching the original. With no KeepOpen option, a
    /// failed swap makes the result 0, e.g. 3 replacements followed by an IOException in
    /// SaveOrCloseFile return 0.
    /// </summary>
    public int ReplaceAll(IFindReplaceParameters parameters, ISearchResultSet results)
    {
      int num = 0;
      string tempFileName = FileUtils.GetUniqueFileNameInTempDirectory(".tmp");
      using (FindTextInFileEngine findTextInFileEngine = new FindTextInFileEngine((ISearchable) this, parameters))
        num = findTextInFileEngine.ReplaceAll(results, tempFileName);
      if (parameters.CancelRequested)
        return num;
      if (num > 0 && ((parameters.Options & FindReplaceOptions.KeepOpen) == 0 && !this.SaveOrCloseFile(tempFileName)))
        num = 0;
      return num;
    }

    public void TrackResults(System.Collections.Generic.IList<ISearchResult> results)
    {
    }
    #endregion // Methods
    #endregion

    #region Implementation of ISearchable
    #region Properties

    [Browsable(false)]
    public string Moniker => this._filePath;

    [Browsable(false)]
    public string DocumentView => "Text";

    /// <summary>
    /// Files that FileUtils.IsSytaTorXmlFile accepts open with the XML document factory; every
    /// other file gets Guid.Empty.
    /// </summary>
    [Browsable(false)]
    public Guid EditorFactoryId => !FileUtils.IsSytaTorXmlFile(this._filePath) ? Guid.Empty : ShellConstants.XmlDocumentFactoryId;

    [Browsable(false)]
    public string CurrentText
    {
      get
      {
        // The text comes only from an editor that already has the file open; otherwise it is an
        // empty string, never the file's contents on disk.
        ISearchable editorSearchTarget = this.GetActiveEditorSearchTarget();
        return editorSearchTarget == null ? string.Empty : editorSearchTarget.CurrentText;
      }
    }

    [Browsable(false)]
    public ITargetSelection TargetSelection => this.GetActiveEditorSearchTarget()?.TargetSelection;

    #endregion // Properties
    #region Methods
    /// <summary>
    /// Looks up the open document by path. A restorable document has its window shown and is looked
    /// up again, so the caller gets the document as it is after showing.
    /// </summary>
    private IDocument GetLoadedDocument()
    {
      IDocument document = ServiceManager.Documents.FindDocument(this._filePath);
      if (document == null)
        return (IDocument) null;
      if (document is IRestorableDocument)
      {
        document.Window.Show();
        document = ServiceManager.Documents.FindDocument(this._filePath);
      }
      return document;
    }

    private ISearchable GetActiveEditorSearchTarget()
    {
      IDocument loadedDocument = this.GetLoadedDocument();
      if (loadedDocument == null)
        return (ISearchable) null;
      // Only a view that is both a search provider and an ITextEditor counts; any other active
      // view yields null.
      ITextSearchProvider control = loadedDocument.Window.ActiveView.Control as ITextSearchProvider;
      return control == null || !(control is ITextEditor) ? (ISearchable) null : control.SearchTarget as ISearchable;
    }

    /// <summary>
    /// Opens the editor in the "Text" view, using the factory chosen by EditorFactoryId, and then
    /// asks the now-loaded document for its search target; the window is shown without activation
    /// only when both exist.
    /// </summary>
    private ISearchable OpenAndGetEditorSearchTarget()
    {
      DocumentData data = new DocumentData()
      {
        View = this.DocumentView
      };
      IDocumentWindow documentWindow = ServiceManager.UIShell.OpenEditor(this._filePath, this.EditorFactoryId, data, true);
      ISearchable searchTarget = this.GetActiveEditorSearchTarget();
      if (documentWindow != null && searchTarget != null)
        documentWindow.ShowNoActivate();
      return searchTarget;
    }

    /// <summary>
    /// The temp file is first moved next to the original under its temp name, e.g. C:\Temp\x.tmp to
    /// C:\docs\x.tmp, because File.Replace needs both files on the same volume. flag records that
    /// the moved copy exists, so finally removes any leftover if Replace threw. Only IOException
    /// turns into false; other exceptions propagate after that cleanup.
    /// </summary>
    private bool SaveOrCloseFile(string tempFileName)
    {
      bool flag = false;
      string destFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this._filePath), System.IO.Path.GetFileName(tempFileName));
      try
      {
        System.IO.File.Move(tempFileName, destFileName);
        flag = System.IO.File.Exists(destFileName);
        System.IO.File.Replace(destFileName, this._filePath, (string) null);
        return true;
      }
      catch (IOException)
      {
        return false;
      }
      finally
      {
        if (flag)
          System.IO.File.Delete(destFileName);
      }
    }
    #endregion // Methods
    #endregion
  }
}
