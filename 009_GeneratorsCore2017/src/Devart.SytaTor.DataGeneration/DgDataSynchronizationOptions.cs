using System.Collections.Generic;

namespace Devart.SytaTor.DataGeneration
{
  public abstract class DgDataSynchronizationOptions
  {
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public object GetValue(string name)
    {
      object value;
      return values.TryGetValue(name, out value) ? value : null;
    }

    public void SetValue(string name, object value)
    {
      values[name] = value;
    }
  }
}
