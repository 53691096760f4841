namespace Ole.UndoManager
{
  public interface IOleParentUndoUnit : IOleUndoUnit
  {
  }
}
