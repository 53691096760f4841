using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public abstract class SchemaExportOptionGroup : IOptionGroup
  {
    public abstract ISchemaComparisonOptions CreateComparisonOptions();

    private MemberInfo[] GetOptions()
    {
      return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
        .Concat(GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)).ToArray();
    }

    private MemberInfo GetOption(string name)
    {
      MemberInfo option = GetOptions().FirstOrDefault(o => o.Name == name);
      if (option == null)
        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option '{0}' is not supported by the option group {1}.", name, GetType().Name), nameof(name));
      return option;
    }

    private static Type GetOptionType(MemberInfo option)
    {
      FieldInfo field = option as FieldInfo;
      return field != null ? field.FieldType : ((PropertyInfo)option).PropertyType;
    }

    public virtual object GetValue(string name)
    {
      MemberInfo option = GetOption(name);
      FieldInfo field = option as FieldInfo;
      return field != null ? field.GetValue(this) : ((PropertyInfo)option).GetValue(this, null);
    }

    public T GetValue<T>(string name)
    {
      return (T)GetValue(name);
    }

    public virtual void SetValue(string name, object value)
    {
      MemberInfo option = GetOption(name);
      Type type = GetOptionType(option);
      if (value != null && !type.IsInstanceOfType(value))
        value = type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
      FieldInfo field = option as FieldInfo;
      if (field != null)
        field.SetValue(this, value);
      else
        ((PropertyInfo)option).SetValue(this, value, null);
    }

    public virtual object GetDefaultValue(string name)
    {
      MemberInfo option = GetOption(name);
      DefaultValueAttribute attribute = (DefaultValueAttribute)Attribute.GetCustomAttribute(option, typeof(DefaultValueAttribute), true);
      if (attribute != null)
        return attribute.Value;
      Type type = GetOptionType(option);
      return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    public T GetDefaultValue<T>(string name)
    {
      return (T)GetDefaultValue(name);
    }

    public virtual bool IsOptionSupported(string name)
    {
      return GetOptions().Any(o => o.Name == name);
    }

    public virtual void CopyTo(IOptionGroup optionGroup)
    {
      foreach (MemberInfo option in GetOptions())
        if (optionGroup.IsOptionSupported(option.Name))
          optionGroup.SetValue(option.Name, GetValue(option.Name));
    }

    public virtual object Clone()
    {
      return MemberwiseClone();
    }
  }
}
