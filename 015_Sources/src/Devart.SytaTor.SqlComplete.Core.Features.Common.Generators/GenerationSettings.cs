namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
  using System.Collections.Generic;

  public class GenerationSettings
  {
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public GenerationSettings Set(string name, object value)
    {
      values[name] = value;
      return this;
    }

    public T GetValue<T>(string name)
    {
      return (T)values[name];
    }

    public T GetValueOrDefault<T>(string name)
    {
      object value;
      return values.TryGetValue(name, out value) ? (T)value : default(T);
    }
  }
}
