namespace Ole.UndoManager
{
  public abstract class UndoUnitBase : IOleUndoUnit
  {
    public abstract string Name { get; }

    public virtual int Do(IOleUndoManager undoManager)
    {
      DoActionInternal(undoManager);
      return 0;
    }

    public int GetDescription(out string description)
    {
      description = Name;
      return 0;
    }

    protected abstract void DoActionInternal(IOleUndoManager undoManager);
  }
}
