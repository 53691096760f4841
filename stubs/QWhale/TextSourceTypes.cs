// Stand-in for QWhale.Editor.TextSource (the QWhale editor's text model, not served): enums, undo records, notifications and bookmarks the 017 extensions call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace QWhale.Editor.TextSource
{
  public enum UpdateReason
  {
    Undefined,
    Insert,
    Delete,
    Break,
    Unbreak,
    InsertBlock,
    DeleteBlock,
    TextUpdate,
    Load,
    Other
  }

  public enum UndoOperation
  {
    Undefined,
    Insert,
    Delete,
    Break,
    Unbreak,
    InsertBlock,
    DeleteBlock,
    CharOther,
    ConCat,
    Split
  }

  [Flags]
  public enum UndoFlags
  {
    None = 0,
    NCopy = 1,
    UndoWhole = 2
  }

  [Flags]
  public enum UndoOptions
  {
    None = 0,
    UndoEnabled = 1,
    RedoEnabled = 2,
    UndoWholeOnSaveRelated = 4,
    UndoWholeOnNonCopyChange = 8,
    AllowUndo = UndoEnabled | RedoEnabled
  }

  [Flags]
  public enum NotifyState
  {
    None = 0,
    Undo = 1,
    CountChanged = 2,
    SelectBlock = 4,
    Outline = 8,
    Edit = 16,
    PositionChanged = 32
  }

  public class NotifyEventArgs : EventArgs
  {
    public NotifyEventArgs(NotifyState state)
    {
      State = state;
    }

    public NotifyState State { get; private set; }
  }

  public delegate void NotifyEventHandler(object sender, NotifyEventArgs e);

  public interface IUndoData
  {
    UndoOperation Operation { get; }

    UpdateReason Reason { get; }

    object Data { get; }
  }

  public class UndoData : IUndoData
  {
    public UndoData(UndoOperation operation, UpdateReason reason, int offset, string removed, string inserted)
    {
      Operation = operation;
      Reason = reason;
      Offset = offset;
      Data = removed;
      Inserted = inserted;
    }

    public UndoOperation Operation { get; private set; }

    public UpdateReason Reason { get; private set; }

    public object Data { get; private set; }

    public string Inserted { get; private set; }

    public int Offset { get; private set; }

    public int CompoundGroupId { get; set; }

    public string GroupName { get; set; }

    public UndoFlags UndoFlag { get; set; }

    public int UpdateCount { get; set; }

    public string DataText
    {
      get { return CompoundGroupId > 0 ? GroupName : Inserted; }
    }
  }

  public interface IUndoList : IList<IUndoData>
  {
  }

  public class UndoList : List<IUndoData>, IUndoList
  {
  }

  public interface IBookMark
  {
    int Line { get; }

    int Pos { get; }

    int Index { get; }
  }

  public interface IBookMarks : IEnumerable
  {
    int Count { get; }

    void SetBookMark(Point position, int index);
  }

  public class BookMarks : IBookMarks
  {
    private class BookMark : IBookMark
    {
      public int Line { get; set; }

      public int Pos { get; set; }

      public int Index { get; set; }
    }

    private readonly List<IBookMark> items = new List<IBookMark>();

    public int Count
    {
      get { return items.Count; }
    }

    public void SetBookMark(Point position, int index)
    {
      items.Add(new BookMark { Line = position.Y, Pos = position.X, Index = index });
    }

    public IEnumerator GetEnumerator()
    {
      return items.GetEnumerator();
    }
  }

  public interface IStringImport
  {
  }
}
