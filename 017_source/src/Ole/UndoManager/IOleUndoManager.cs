namespace Ole.UndoManager
{
  public interface IOleUndoManager
  {
    int Open(IOleParentUndoUnit parentUndo);

    int Close(IOleParentUndoUnit parentUndo, bool fCommit);

    int Add(IOleUndoUnit undoUnit);

    int GetOpenParentState(out long state);

    int DiscardFrom(IOleUndoUnit undoUnit);

    int UndoTo(IOleUndoUnit undoUnit);

    int RedoTo(IOleUndoUnit undoUnit);

    int EnumUndoable(out IEnumOleUndoUnits undoUnits);

    int EnumRedoable(out IEnumOleUndoUnits redoUnits);

    int GetLastUndoDescription(out string undoDescription);

    int GetLastRedoDescription(out string redoDescription);

    int Enable(bool fEnable);
  }
}
