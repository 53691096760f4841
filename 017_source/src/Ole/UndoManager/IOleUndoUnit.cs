namespace Ole.UndoManager
{
  public interface IOleUndoUnit
  {
    int Do(IOleUndoManager undoManager);

    int GetDescription(out string description);
  }
}
