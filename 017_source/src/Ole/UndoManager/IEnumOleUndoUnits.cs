namespace Ole.UndoManager
{
  public interface IEnumOleUndoUnits
  {
    int Next(int count, IOleUndoUnit[] units, out int fetched);

    int Reset();
  }
}
