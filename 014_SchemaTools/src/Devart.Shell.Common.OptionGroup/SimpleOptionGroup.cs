using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Devart.Shell.Common.OptionGroup
{
  public class SimpleOptionGroup : IOptionGroup
  {
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();
    private readonly Dictionary<string, object> defaults = new Dictionary<string, object>();

    public void AddOption(string name, object defaultValue)
    {
      defaults[name] = defaultValue;
      values[name] = defaultValue;
    }

    private void Check(string name)
    {
      if (!values.ContainsKey(name))
        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option '{0}' is not supported by the option group.", name), nameof(name));
    }

    public object GetValue(string name)
    {
      Check(name);
      return values[name];
    }

    public T GetValue<T>(string name)
    {
      return (T)GetValue(name);
    }

    public void SetValue(string name, object value)
    {
      Check(name);
      values[name] = value;
    }

    public object GetDefaultValue(string name)
    {
      Check(name);
      return defaults[name];
    }

    public T GetDefaultValue<T>(string name)
    {
      return (T)GetDefaultValue(name);
    }

    public bool IsOptionSupported(string name)
    {
      return name != null && values.ContainsKey(name);
    }

    public void CopyTo(IOptionGroup optionGroup)
    {
      foreach (KeyValuePair<string, object> value in values.Where(v => optionGroup.IsOptionSupported(v.Key)))
        optionGroup.SetValue(value.Key, value.Value);
    }

    public object Clone()
    {
      SimpleOptionGroup clone = new SimpleOptionGroup();
      foreach (string name in values.Keys)
      {
        clone.defaults[name] = defaults[name];
        clone.values[name] = values[name];
      }
      return clone;
    }
  }
}
