// Stand-in for QWhale.Editor.TextSource.TextSource (the QWhale editor's text buffer, not served): the lines, caret position,
// update nesting and undo/redo lists of a text; each finished change is recorded as one UndoData (offset, removed, inserted).
using System;
using System.Collections.Generic;
using System.Drawing;
using QWhale.Common;

namespace QWhale.Editor.TextSource
{
  public interface ITextNotify
  {
    NotifyState State { get; set; }

    void BeginUpdate(UpdateReason reason);
  }

  public interface INavigate
  {
    Point Position { get; set; }

    void MoveTo(int x, int y);
  }

  public interface IEdit
  {
    void NewLine();
  }

  public interface IUndo
  {
    IUndoList UndoList { get; }

    IUndoList RedoList { get; }

    UndoOptions UndoOptions { get; set; }

    void Undo();

    void Redo();

    void ClearUndo();

    void ClearRedo();
  }

  public interface ITextSource : IUpdate, ITextNotify, INavigate, IEdit, IUndo
  {
    ITextStrings Lines { get; }

    string Text { get; set; }

    bool ReadOnly { get; set; }

    ISyntaxEdit ActiveEdit { get; set; }

    IList<ISyntaxEdit> Edits { get; }

    IBookMarks BookMarks { get; }

    event NotifyEventHandler Notification;

    void ParseString(int index);
  }

  public class TextSource : ITextSource
  {
    protected UpdateReason reason;
    protected int stringsUpdateCount;
    protected Rectangle selectBlockRect;
    private readonly ITextStrings lines;
    private readonly List<ISyntaxEdit> edits = new List<ISyntaxEdit>();
    private string committedText = string.Empty;
    private int updateCount;
    private int undoDisabled;
    private bool applyingUndo;
    private int groupDepth;
    private int groupId;
    private int lastGroupId;
    private string groupName;
    private UndoOperation pendingOperation;

    public TextSource()
    {
      UndoList = new UndoList();
      RedoList = new UndoList();
      UndoOptions = UndoOptions.AllowUndo;
      BookMarks = new BookMarks();
      lines = CreateTextStrings(this);
      if (lines.Count == 0)
        lines.Add(string.Empty);
      committedText = lines.Text;
    }

    public event NotifyEventHandler Notification;

    public ITextStrings Lines
    {
      get { return lines; }
    }

    public string Text
    {
      get { return lines.Text; }
      set { lines.Text = value; }
    }

    public virtual int MaxLength { get; set; }

    public virtual bool SingleLineMode { get; set; }

    public bool ReadOnly { get; set; }

    public bool UndoNavigations { get; set; }

    public Point Position { get; set; }

    public NotifyState State { get; set; }

    public ISyntaxEdit ActiveEdit { get; set; }

    public IList<ISyntaxEdit> Edits
    {
      get { return edits; }
    }

    public IBookMarks BookMarks { get; private set; }

    public IUndoList UndoList { get; private set; }

    public IUndoList RedoList { get; private set; }

    public UndoOptions UndoOptions { get; set; }

    public virtual ITextStrings CreateTextStrings(ITextSource source)
    {
      return new TextStrings(source);
    }

    public virtual bool NeedReparseText()
    {
      return true;
    }

    public void ParseString(int index)
    {
      lines.GetItem(index).State |= QWhale.Syntax.ItemState.Parsed;
    }

    #region Updates

    public int BeginUpdate()
    {
      return BeginUpdate(UpdateReason.Undefined, true);
    }

    public void BeginUpdate(UpdateReason updateReason)
    {
      BeginUpdate(updateReason, true);
    }

    private int BeginUpdate(UpdateReason updateReason, bool dummy)
    {
      if (updateCount++ == 0)
        reason = updateReason;
      return updateCount;
    }

    public int EndUpdate()
    {
      if (updateCount > 0 && --updateCount == 0)
        Commit();
      return updateCount;
    }

    public void LinesChanged(int first, int last, bool modified)
    {
      if (lines != null && updateCount == 0)
        Commit();
    }

    protected void PositionChanged(UpdateReason updateReason, int x, int y)
    {
      State |= NotifyState.PositionChanged;
    }

    protected void AddUndo(UndoOperation operation, object data)
    {
      pendingOperation = operation;
    }

    protected void DisableUndo()
    {
      undoDisabled++;
    }

    protected void EnableUndo()
    {
      undoDisabled--;
    }

    public void BeginGroupOperation(string name)
    {
      if (groupDepth++ == 0)
      {
        groupId = ++lastGroupId;
        groupName = name;
      }
    }

    public void EndGroupOperation()
    {
      if (--groupDepth == 0)
        groupId = 0;
    }

    private void Commit()
    {
      string text = lines.Text;
      if (text != committedText)
      {
        if (reason == UpdateReason.Load || reason == UpdateReason.TextUpdate)
        {
          ClearUndo();
          ClearRedo();
        }
        else if (!applyingUndo && undoDisabled == 0 && (UndoOptions & UndoOptions.UndoEnabled) != UndoOptions.None)
        {
          UndoList.Add(CreateUndoData(committedText, text));
          RedoList.Clear();
        }
        committedText = text;
        State |= NotifyState.Edit;
      }
      NotifyState state = State;
      State = NotifyState.None;
      reason = UpdateReason.Undefined;
      pendingOperation = UndoOperation.Undefined;
      Notification?.Invoke(this, new NotifyEventArgs(state));
    }

    private UndoData CreateUndoData(string oldText, string newText)
    {
      int start = 0;
      while (start < oldText.Length && start < newText.Length && oldText[start] == newText[start])
        start++;
      int end = 0;
      while (end < oldText.Length - start && end < newText.Length - start && oldText[oldText.Length - 1 - end] == newText[newText.Length - 1 - end])
        end++;
      string removed = oldText.Substring(start, oldText.Length - start - end);
      string inserted = newText.Substring(start, newText.Length - start - end);
      UpdateReason updateReason = reason;
      UndoOperation operation = pendingOperation;
      if (updateReason == UpdateReason.Undefined || updateReason == UpdateReason.Other)
      {
        if (removed.Length == 0 && IsLineBreak(inserted))
          updateReason = UpdateReason.Break;
        else if (inserted.Length == 0 && IsLineBreak(removed))
          updateReason = UpdateReason.Unbreak;
        else if (removed.Length == 0)
          updateReason = inserted.Length == 1 ? UpdateReason.Insert : UpdateReason.InsertBlock;
        else if (inserted.Length == 0)
          updateReason = removed.Length == 1 ? UpdateReason.Delete : UpdateReason.DeleteBlock;
        else
          updateReason = UpdateReason.InsertBlock;
      }
      if (operation == UndoOperation.Undefined)
        operation = inserted.Length == 0 ? UndoOperation.Delete : UndoOperation.Insert;
      return new UndoData(operation, updateReason, start, removed, inserted) { CompoundGroupId = groupId, GroupName = groupName };
    }

    private static bool IsLineBreak(string s)
    {
      return s == "\r\n" || s == "\n" || s == "\r";
    }

    #endregion

    #region Undo

    public void Undo()
    {
      Apply(UndoList, RedoList, true);
    }

    public void Redo()
    {
      Apply(RedoList, UndoList, false);
    }

    private void Apply(IUndoList from, IUndoList to, bool undo)
    {
      if (from.Count == 0)
        return;
      var data = (UndoData)from[from.Count - 1];
      from.RemoveAt(from.Count - 1);
      string removed = undo ? data.Inserted : (string)data.Data;
      string inserted = undo ? (string)data.Data : data.Inserted;
      string text = committedText.Substring(0, data.Offset) + inserted + committedText.Substring(data.Offset + removed.Length);
      applyingUndo = true;
      BeginUpdate(UpdateReason.Undefined);
      try
      {
        State |= NotifyState.Undo;
        lines.Text = text;
        committedText = lines.Text;
        Position = OffsetToPoint(text, data.Offset + inserted.Length);
      }
      finally
      {
        EndUpdate();
        applyingUndo = false;
      }
      to.Add(data);
    }

    public void ClearUndo()
    {
      UndoList.Clear();
    }

    public void ClearRedo()
    {
      RedoList.Clear();
    }

    #endregion

    #region Navigation and editing

    public void MoveTo(int x, int y)
    {
      Position = new Point(x, y);
    }

    protected void Navigate(int x, int y)
    {
      Position = new Point(Position.X + x, Position.Y + y);
    }

    protected void EnsurePosInsideText()
    {
      if (lines.Count == 0)
        lines.Add(string.Empty);
      Position = new Point(Math.Max(Position.X, 0), Math.Max(0, Math.Min(Position.Y, lines.Count - 1)));
    }

    protected virtual bool PositionIsReadonly(Point position)
    {
      return false;
    }

    public virtual bool InsertBlock(string text)
    {
      return InsertBlockInternal(TextStrings.SplitLines(text), false);
    }

    protected virtual bool InsertBlockInternal(IEnumerable<string> strings, bool select)
    {
      if (ReadOnly)
        return false;
      EnsurePosInsideText();
      string line = lines[Position.Y];
      int x = Math.Min(Position.X, line.Length);
      string text = string.Join("\r\n", strings);
      BeginUpdate(UpdateReason.InsertBlock);
      try
      {
        string[] inserted = TextStrings.SplitLines(line.Substring(0, x) + text + line.Substring(x));
        lines[Position.Y] = inserted[0];
        for (int i = 1; i < inserted.Length; i++)
          lines.Insert(Position.Y + i, inserted[i]);
      }
      finally
      {
        EndUpdate();
      }
      return true;
    }

    public void NewLine()
    {
      if (ReadOnly)
        return;
      EnsurePosInsideText();
      string line = lines[Position.Y];
      int x = Math.Min(Position.X, line.Length);
      BeginUpdate(UpdateReason.Break);
      try
      {
        lines[Position.Y] = line.Substring(0, x);
        lines.Insert(Position.Y + 1, line.Substring(x));
        MoveTo(0, Position.Y + 1);
      }
      finally
      {
        EndUpdate();
      }
    }

    internal void SetTextFromEdit(string text)
    {
      if (text == lines.Text)
        return;
      BeginUpdate(UpdateReason.Undefined);
      try
      {
        lines.Text = text;
      }
      finally
      {
        EndUpdate();
      }
    }

    public static Point OffsetToPoint(string text, int offset)
    {
      int line = 0, lineStart = 0;
      for (int i = 0; i < offset && i < text.Length; i++)
      {
        if (text[i] == '\n' || (text[i] == '\r' && (i + 1 >= text.Length || text[i + 1] != '\n')))
        {
          line++;
          lineStart = i + 1;
        }
      }
      return new Point(offset - lineStart, line);
    }

    #endregion
  }
}
