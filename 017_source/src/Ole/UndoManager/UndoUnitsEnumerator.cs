using System.Collections.Generic;

namespace Ole.UndoManager
{
  public class UndoUnitsEnumerator : IEnumOleUndoUnits
  {
    private readonly List<IOleUndoUnit> units;
    private int position;

    public UndoUnitsEnumerator(List<IOleUndoUnit> units)
    {
      this.units = new List<IOleUndoUnit>(units);
    }

    public int Next(int count, IOleUndoUnit[] result, out int fetched)
    {
      fetched = 0;
      while (fetched < count && position < units.Count)
        result[fetched++] = units[position++];
      return fetched == count ? 0 : 1;
    }

    public int Reset()
    {
      position = 0;
      return 0;
    }
  }
}
