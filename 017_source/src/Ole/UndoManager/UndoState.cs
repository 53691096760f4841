namespace Ole.UndoManager
{
  public enum UndoState
  {
    Undo,
    Redo
  }
}
