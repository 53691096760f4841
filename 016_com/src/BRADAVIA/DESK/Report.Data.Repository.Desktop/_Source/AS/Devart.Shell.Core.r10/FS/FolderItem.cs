/*
 * Represents a folder in the hierarchy and is also the list of its child items through
 * CollectionBase. A folder is either a real directory or virtual, meaning it exists only in the
 * tree. Children are kept in the order GetPosition gives: folders first, then files, each group by
 * name. Renaming and AddNewFolder change the disk for real folders, then re-path the children with
 * ChangePath and notify the hierarchy. Virtual folders check for name clashes among their children
 * instead of on disk.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Devart.Shell.Common.Utils;
using Devart.Shell.Common.Hierarchy;

namespace Devart.Shell.Common
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public class FolderItem : CollectionBase, INode, IHierarchyDropSource, IFileSystemObject
  {
    #region ..'   Private fields   '..
    /// <summary>
    /// Path with trailing backslashes removed; an empty string is treated as the root when messages
    /// and child paths are built.
    /// </summary>
    private string _folder;
    private bool _canDelete;
    private bool _canEdit;
    /// <summary>
    /// When set, Exists is always true, nothing is created or removed on disk, and duplicate names
    /// are checked among the children.
    /// </summary>
    private bool _isVirtual;
    private IHierarchy _parentHierarchy;
    private INode _parentNode;
    /// <summary>
    /// Key passed with the item to BrowseComponentBuilder to build BrowseObject.
    /// </summary>
    protected string objectType;
    private string _name;
    #endregion
    #region ..' Common Properties '..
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
    protected string dataFormat = "CF_FILESYSTEM_OBJECT";
    /// <summary>
    /// Starts with overlay 45 and with deleting and editing off. Only a virtual folder or an
    /// existing directory gets overlay -1 and both flags on, so a missing real directory stays
    /// non-editable. An ArgumentException from GetFileName is swallowed and leaves Name unset.
    /// </summary>
    public FolderItem(string folder, bool isVirtual)
    {
      this.IconIndex = 31; //default image
      this.OverlayIndex = 45; //default image
      this._isVirtual = isVirtual;
      this._folder = folder.TrimEnd('\\');
      if (isVirtual || Directory.Exists(folder))
      {
        if (!isVirtual)
          this.ModificationTime = Directory.GetLastWriteTime(folder);
        this._canDelete = true;
        this._canEdit = true;
        this.OverlayIndex = -1;
      }
      this.objectType = "FolderItem";

      try
      {
        this.Name = Path.GetFileName(folder);
      }
      catch (ArgumentException)
      {
      }
    }
    #endregion // Constructors
    #region ..'   Public members  '..
    #region ..' Overriden Methods '..
    /// <summary>
    /// Same rule as FileItem: same reference, or same path and same recorded write time.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (this == obj)
        return true;
      FolderItem newFolderItem = obj as FolderItem;
      if (newFolderItem == null)
        return false;
      return this.ModificationTime == newFolderItem.ModificationTime && this.Path == newFolderItem.Path;
    }

    public override int GetHashCode() => this.Path.GetHashCode();

    /// <summary>
    /// Works on InnerList directly, so CollectionBase's OnRemove hooks don't run; an item not in
    /// the list is ignored.
    /// </summary>
    public void Remove(object item) => this.InnerList.Remove(item);

    /// <summary>
    /// A null item is ignored. In a virtual folder, an item whose name matches an existing child
    /// FolderItem, ignoring case, throws. The message wording depends on whether this folder is the
    /// root (empty Path).
    /// </summary>
    public void Insert(int index, IFileSystemObject item)
    {
      if (item == null)
        return;
      if (this._isVirtual && this.CheckFolderNameAlreadyExists(item.Name))
      {
        string text;
        if (this.Path == string.Empty)
          text = string.Format(UtilsSR.FolderAlreadyExistsInRoot, (object) item.Name);
        else
          text = string.Format(UtilsSR.FolderAlreadyExists, (object) item.Name, (object) this.Path);
        throw new MessageException(text);
      }
      this.InnerList.Insert(index, (object) item);
    }

    /// <summary>
    /// Copies the path, name, parents and overlay only; the virtual flag, edit/delete flags and
    /// children stay as they are in the target.
    /// </summary>
    public void CopyTo(FolderItem newFolder)
    {
      newFolder._folder = this._folder;
      newFolder.Name = this.Name;
      newFolder.ParentHierarchy = this.ParentHierarchy;
      newFolder.ParentNode = this.ParentNode;
      newFolder.OverlayIndex = this.OverlayIndex;
    }

    public virtual void CreateChildren(IList list)
    {
    }
    #endregion // Overriden Methods
    #region ..' Properties '..

    [Browsable(false)]
    public object BrowseObject => BrowseComponentBuilder.GetBrowseComponent(this.objectType, this, this.Name, false);

    [Browsable(false)]
    public string DisplayText => this.Name;

    [Browsable(false)]
    public IHierarchy NestedHierarchy => (IHierarchy) null;

    [Browsable(false)]
    public virtual INode ParentNode
    {
      get
      {
        return this._parentNode;
      }
      set
      {
        this._parentNode = value;
      }
    }
    #endregion // Properties
    #region ..' Methods '..
    [Browsable(false)]
    public object NodeObject => (object) this;

    [Browsable(false)]
    public string Text => this.Name;

    [Browsable(false)]
    public string ToolTip => this.DisplayText;

    [Browsable(false)]
    public int IconIndex { get; protected set; }

    [Browsable(false)]
    public Image Image => (Image) null;

    [Browsable(false)]
    public int OverlayIndex { get; set; }

    [Browsable(false)]
    public virtual bool CanDeleteNode
    {
      get
      {
        return this._canDelete;
      }
      set
      {
        this._canDelete = value;
      }
    }

    [Browsable(false)]
    public virtual bool CanEditText
    {
      get
      {
        // All three conditions must hold, so setting the property to true doesn't enable editing
        // of a missing folder.
        return this.OverlayIndex != 45 && this.Exists && this._canEdit;
      }
      set
      {
        this._canEdit = value;
      }
    }

    [Browsable(false)]
    public string EditText
    {
      get
      {
        return this.Name;
      }
      set
      {
        // Trailing dots and spaces are stripped, e.g. "Reports. " becomes "Reports"; an empty or
        // unchanged result is ignored.
        string text = value.TrimEnd('.', ' ');
        if (text == string.Empty || this.Name == text)
          return;
        this.Rename(text);
      }
    }

    [Browsable(false)]
    public virtual bool HasDataObject => this.OverlayIndex != 45;

    [Browsable(false)]
    public bool HasNestedHierarchy => false;

    [Browsable(false)]
    public virtual IHierarchy ParentHierarchy
    {
      get
      {
        return this._parentHierarchy;
      }
      set
      {
        this._parentHierarchy = value;
      }
    }

    [Browsable(false)]
    public bool IsAlwaysLeaf
    {
      get
      {
        return false;
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    [Browsable(false)]
    public bool HasReferences => false;

    [Browsable(false)]
    public bool IsExpanded { get; set; }

    [Browsable(false)]
    public Font Font => VisualStyleConstants.FontUI;

    /// <summary>
    /// The question is asked without an owner window, and the answer is returned as the decision.
    /// </summary>
    public virtual bool ConfirmDeleteNode() => ServiceManager.Messages.AskQuestion((IWin32Window) null, string.Format(UtilsSR.AskFolderDelete, (object) this.Name));

    public virtual IDataObject CreateDataObject()
    {
      DataObject data = new DataObject(this.dataFormat, this);
      data.SetData(DataFormats.UnicodeText, this.Path);
      return (System.Windows.Forms.IDataObject) data;
    }

    /// <summary>
    /// The disk is touched only for a real folder that exists and only when deleteNodeObject is
    /// set. The node is then removed from its parent, which must be a FolderItem, unless the
    /// deletion threw.
    /// </summary>
    public void OnDelete(bool deleteNodeObject)
    {
      if (!this._isVirtual && deleteNodeObject && Directory.Exists(this.Path))
        this.DeleteDirectory(this.Path);
      ((FolderItem) this.ParentNode).Remove((object) this);
    }

    /// <summary>
    /// Depth-first: subdirectories are emptied and removed, read-only files are cleared and
    /// deleted, then the now-empty directory itself is removed. A failure deep down is re-wrapped
    /// in a MessageException at each level on the way out and keeps the original message.
    /// </summary>
    private void DeleteDirectory(string path)
    {
      try
      {
        foreach (string fileSystemEntry in Directory.GetFileSystemEntries(path))
        {
          if (Directory.Exists(fileSystemEntry))
          {
            this.DeleteDirectory(fileSystemEntry);
          }
          else
          {
            if ((File.GetAttributes(fileSystemEntry) & FileAttributes.ReadOnly) != 0)
              File.SetAttributes(fileSystemEntry, FileAttributes.Normal);
            File.Delete(fileSystemEntry);
          }
        }
        Directory.Delete(path);
      }
      catch (Exception ex)
      {
        throw new MessageException(ex.Message, ex);
      }
    }

    public bool OnDoubleClick() => false;
    #endregion // Methods
    #endregion // Public members

    #region ..' Folders / FileItems '..
    public virtual string Path
    {
      get
      {
        return this._folder;
      }
      set
      {
        this._folder = value;
      }
    }

    [Browsable(false)]
    public string Name
    {
      get
      {
        return this._name;
      }
      set
      {
        this._name = value;
      }
    }

    [Browsable(false)]
    public bool Exists
    {
      get
      {
        // A virtual folder always counts as existing; a real one is checked on disk each call.
        return this._isVirtual || Directory.Exists(this.Path);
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
    public int Count => ((CollectionBase) this).Count;

    [Browsable(false)]
    public int Capacity => this.InnerList.Capacity;

    [Browsable(false)]
    public bool HasNodes
    {
      get
      {
        return this.InnerList.Count > 0;
      }
    }

    [Browsable(false)]
    public object this[int index]
    {
      get
      {
        lock (this.List.SyncRoot)
          return this.InnerList[index];
      }
    }

    [Browsable(false)]
    public bool AllowFilterChildren => false;

    [Browsable(false)]
    public bool AllowCountChildren => false;

    /// <summary>
    /// Returns the insertion index that keeps children sorted. Folders come before files, and items
    /// of exactly the same type are ordered by string.Compare. With children [A, C, file1], folder
    /// B gets index 1, and folder D stops at file1 with index 2. A file skips past the folders
    /// because their types differ.
    /// </summary>
    public virtual int GetPosition(IFileSystemObject item)
    {
      bool flag = item is FolderItem;
      for (int index = 0; index < this.Count; ++index)
      {
        if (flag && this[index] is FileItem)
          return index;
        if (this[index].GetType() == item.GetType() && string.Compare(item.Name, ((IFileSystemObject) this[index]).Name) < 0)
          return index;
      }
      return this.Count;
    }

    public int Add(IFileSystemObject item)
    {
      lock (this.List.SyncRoot)
        return this.InnerList.Add((object) item);
    }

    public void AddRange(ICollection list)
    {
      lock (this.List.SyncRoot)
        this.InnerList.AddRange(list);
    }

    /// <summary>
    /// Rebuilds each child's Path as the parent path, a backslash and the child's Name, recursing
    /// into subfolders. Under the root there is no separator, so child "X" becomes just "X". When
    /// this folder is virtual, only FolderItem children are re-pathed and files keep their paths.
    /// </summary>
    public void ChangePath(FolderItem folderItem)
    {
      string str = folderItem.Path;
      if (str != "")
        str += "\\";
      foreach (IFileSystemObject fileSystemObject1 in (CollectionBase) folderItem)
      {
        if (!this._isVirtual || fileSystemObject1 is FolderItem)
        {
          fileSystemObject1.Path = str + fileSystemObject1.Name;
          if (fileSystemObject1 is FolderItem folderItem1)
            this.ChangePath(folderItem1);
        }
      }
    }

    /// <summary>
    /// When the folder is missing, it only switches to overlay 45, which turns off CanEditText and
    /// HasDataObject, and creates nothing. Otherwise it tries NewFolder1, NewFolder2 and so on
    /// until a name is free, checking the disk or, when virtual, the children's paths. The new node
    /// is added expanded and put into label editing when a hierarchy window exists. Errors go to
    /// ServiceManager.HandleException instead of being thrown.
    /// </summary>
    public void AddNewFolder()
    {
      if (!this.Exists)
      {
        this.OverlayIndex = 45;
      }
      else
      {
        int num = 1;
        string path;
        do
        {
          path = this.Path + (this.Path != "" ? "\\" : "") + "NewFolder" + num++;
        }
        while (this._isVirtual ? this.CheckFolderPathAlreadyExists(path) : Directory.Exists(path));

        try
        {
          if (!this._isVirtual)
          {
            Directory.CreateDirectory(path);
          }
          else
          {
            if (path.Length > 259)
              throw new MessageException(UtilsSR.FolderNameTooLong);
          }
          FolderItem newFolder = this.CreateNewFolder(path);
          newFolder.IsExpanded = true;
          newFolder.ParentNode = (INode) this;
          INode newNode = ((HierarchyBase) this.ParentHierarchy).AddObject(newFolder);
          if (this.ParentHierarchy.HierarchyWindow != null)
            this.ParentHierarchy.HierarchyWindow.EditNodeText(newNode);
          this.ParentHierarchy.UpdateNodeStatus((INode) this);
        }
        catch (Exception ex)
        {
          ServiceManager.HandleException((object) this, ex);
        }
      }
    }

    /// <summary>
    /// Override point for the folder type created; the new folder inherits this folder's virtual
    /// flag.
    /// </summary>
    protected virtual FolderItem CreateNewFolder(string path) => new FolderItem(path, this._isVirtual);

    /// <summary>
    /// Replaces the last path segment, e.g. "C:\a\old" with "new" gives "C:\a\new"; a path with no
    /// backslash gives just "new". All checks and the disk move come before any field changes, so a
    /// throw leaves the node as it was. The node is taken out of its parent before its new index is
    /// computed, so it isn't compared with itself.
    /// </summary>
    protected virtual void Rename(string text)
    {
      if (!FileUtils.IsFolderNameValid(text))
        throw new MessageException(string.Format(UtilsSR.InvalidFolderName, (object) FileUtils.GetInvalidCharsString(false)));
      int num = this._folder.LastIndexOf('\\');
      string newFullName = "";
      if (num > -1)
        newFullName = this._folder.Substring(0, num) + "\\";
      string path = newFullName + text;
      if (path.Length > 259)
        throw new MessageException(UtilsSR.FolderNameTooLong);
      FolderItem parentNode = (FolderItem) this.ParentNode;
      if (!this._isVirtual)
      {
        try
        {
          FileUtils.MoveDirectory(this.Path, path);
        }
        catch (Exception ex)
        {
          throw new MessageException(ex.Message, ex);
        }
      }
      else
      {
        if (parentNode.CheckFolderPathAlreadyExists(path))
        {
          string str;
          if (parentNode.Path == string.Empty)
            str = string.Format(UtilsSR.FolderAlreadyExistsInRoot, (object) text);
          else
            str = string.Format(UtilsSR.FolderAlreadyExists, (object) text, (object) parentNode.Path);
          throw new MessageException(str);
        }
      }
      int position1 = parentNode.GetPosition((IFileSystemObject) this);
      parentNode.Remove((object) this);
      this.Name = text;
      this._folder = path;
      this.ChangePath(this);
      // position1 and position3 are both computed with this node in the list, so they can be
      // compared with each other. position2 is computed while the node is out, and it is where the
      // node goes back in. OnNodeMoved gets the preceding sibling, or null when the node goes
      // first.
      int position2 = parentNode.GetPosition((IFileSystemObject) this);
      parentNode.Insert(position2, (IFileSystemObject) this);
      int position3 = parentNode.GetPosition((IFileSystemObject) this);
      if (position1 != position3)
      {
        INode prevNode = (INode) null;
        if (position2 != 0)
          prevNode = (INode) parentNode[position2 - 1];
        ((HierarchyBase) this.ParentHierarchy).OnNodeMoved(this.ParentNode, prevNode, (INode) this);
      }
      this.ParentHierarchy.UpdateNodeStatus((INode) this);
    }

    /// <summary>
    /// Case-insensitive comparison against the full paths of direct children only.
    /// </summary>
    private bool CheckFolderPathAlreadyExists(string path)
    {
      foreach (IFileSystemObject item in (CollectionBase) this)
      {
        if (string.Compare(item.Path, path, true) == 0)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Only FolderItem children count, compared by name ignoring case.
    /// </summary>
    private bool CheckFolderNameAlreadyExists(string folderName)
    {
      foreach (IFileSystemObject item in (CollectionBase) this)
      {
        if (item is FolderItem && string.Compare(item.Name, folderName, true) == 0)
          return true;
      }
      return false;
    }
    #endregion
  }
}
