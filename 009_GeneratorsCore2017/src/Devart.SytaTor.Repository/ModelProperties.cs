using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public class ModelProperties
  {
    private readonly Dictionary<byte, object> values = new Dictionary<byte, object>();

    public T GetProperty<T>(byte id)
    {
      object value;
      return values.TryGetValue(id, out value) ? (T)value : default(T);
    }

    public void SetProperty(byte id, object value)
    {
      values[id] = value;
    }
  }
}
