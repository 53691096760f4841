/*
 * A string list that raises an event for each line insert, change and removal and for a clear.
 * Each event fires before the call is passed on to the base class handler.
 */
using System;

namespace Devart.Shell.Core.Collections {
  public sealed class EventStringList :StringListEx, ITextSourceEventsProvider {
    public event Action<int> LineInserted;
    public event Action<int> LineChanged;
    public event Action<int> LineRemoved;
    public event Action Cleared;
    public event Action Reinitialize;

    protected override void OnClear() {
      Cleared?.Invoke();
      base.OnClear();
    }

    protected override void OnLineAdd(int line) {
      LineInserted?.Invoke(line);
      base.OnLineAdd(line);
    }

    protected override void OnLineRemove(int line) {
      LineRemoved?.Invoke(line);
      base.OnLineRemove(line);
    }
    protected override void OnLineChange(int line) {
      LineChanged?.Invoke(line);
      base.OnLineChange(line);
    }
  }
}
