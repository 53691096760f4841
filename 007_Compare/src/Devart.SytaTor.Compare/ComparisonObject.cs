using System;

namespace Devart.SytaTor.Compare
{
  public abstract class ComparisonObject<T>
  {
    private bool canIncludeInScript = true;

    public event EventHandler CanIncludeInScriptChanged;

    public bool CanIncludeInScript
    {
      get { return canIncludeInScript; }
      set
      {
        if (canIncludeInScript == value)
          return;
        canIncludeInScript = value;
        CanIncludeInScriptChanged?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
