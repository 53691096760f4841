using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Devart.Shell
{
	public abstract class OptionGroup : IOptionGroup
	{
		public virtual object GetValue(string name)
		{
			return GetOption(name).GetValue(this, null);
		}

		public T GetValue<T>(string name)
		{
			return ConvertValue<T>(GetValue(name));
		}

		public virtual void SetValue(string name, object value)
		{
			GetOption(name).SetValue(this, value, null);
		}

		public virtual object GetDefaultValue(string name)
		{
			PropertyInfo option = GetOption(name);
			DefaultValueAttribute attribute = (DefaultValueAttribute)Attribute.GetCustomAttribute(option, typeof(DefaultValueAttribute), true);
			if (attribute != null)
			{
				return attribute.Value;
			}
			return option.PropertyType.IsValueType ? Activator.CreateInstance(option.PropertyType) : null;
		}

		public T GetDefaultValue<T>(string name)
		{
			return ConvertValue<T>(GetDefaultValue(name));
		}

		public virtual bool IsOptionSupported(string name)
		{
			return FindOption(name) != null;
		}

		public virtual void SetDefaults()
		{
			foreach (PropertyInfo option in GetOptions())
			{
				SetValue(option.Name, GetDefaultValue(option.Name));
			}
		}

		public virtual void CopyTo(IOptionGroup optionGroup)
		{
			if (optionGroup == null)
			{
				throw new ArgumentNullException(nameof(optionGroup));
			}
			foreach (PropertyInfo option in GetOptions())
			{
				if (IsOptionSupported(option.Name) && optionGroup.IsOptionSupported(option.Name))
				{
					optionGroup.SetValue(option.Name, GetValue(option.Name));
				}
			}
		}

		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		private IEnumerable<PropertyInfo> GetOptions()
		{
			return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
		}

		private PropertyInfo FindOption(string name)
		{
			return name == null ? null : GetOptions().FirstOrDefault(p => p.Name == name);
		}

		private PropertyInfo GetOption(string name)
		{
			PropertyInfo option = FindOption(name);
			if (option == null)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option '{0}' is not supported by the option group {1}.", name, GetType().Name), nameof(name));
			}
			return option;
		}

		private static T ConvertValue<T>(object value)
		{
			if (value == null)
			{
				return default(T);
			}
			if (value is T)
			{
				return (T)value;
			}
			Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			return (T)(type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
		}
	}
}
