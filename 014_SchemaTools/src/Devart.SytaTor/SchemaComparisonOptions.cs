using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor
{
  public class SchemaComparisonOptions : ISchemaComparisonOptions
  {
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();
    private readonly List<IOptionGroup> groups = new List<IOptionGroup>();

    public SchemaComparisonOptions()
    {
    }

    public SchemaComparisonOptions(IIocContainer container)
    {
    }

    public void RegisterOptionGroup(IOptionGroup optionGroup)
    {
      groups.Add(optionGroup);
    }

    private IOptionGroup FindGroup(string name)
    {
      return groups.LastOrDefault(g => g.IsOptionSupported(name));
    }

    public object GetValue(string name)
    {
      object value;
      if (values.TryGetValue(name, out value))
        return value;
      IOptionGroup group = FindGroup(name);
      if (group == null)
        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The comparison option '{0}' is not set.", name), nameof(name));
      return group.GetValue(name);
    }

    public T GetValue<T>(string name)
    {
      return (T)GetValue(name);
    }

    public void SetValue(string name, object value)
    {
      IOptionGroup group = FindGroup(name);
      if (group != null)
        group.SetValue(name, value);
      else
        values[name] = value;
    }

    public object GetDefaultValue(string name)
    {
      IOptionGroup group = FindGroup(name);
      return group != null ? group.GetDefaultValue(name) : null;
    }

    public T GetDefaultValue<T>(string name)
    {
      return (T)GetDefaultValue(name);
    }

    public bool IsOptionSupported(string name)
    {
      return values.ContainsKey(name) || FindGroup(name) != null;
    }

    public void CopyTo(IOptionGroup optionGroup)
    {
      foreach (KeyValuePair<string, object> value in values.Where(v => optionGroup.IsOptionSupported(v.Key)))
        optionGroup.SetValue(value.Key, value.Value);
      foreach (IOptionGroup group in groups)
        group.CopyTo(optionGroup);
    }

    public object Clone()
    {
      SchemaComparisonOptions clone = new SchemaComparisonOptions();
      foreach (KeyValuePair<string, object> value in values)
        clone.values[value.Key] = value.Value;
      clone.groups.AddRange(groups.Select(g => (IOptionGroup)g.Clone()));
      return clone;
    }
  }
}
