using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Devart.Shell.Studio
{
	public abstract class OptionGroupBase : IOptionGroup
	{
		private List<string> names = new List<string>();
		private Dictionary<string, object> defaultValues = new Dictionary<string, object>();
		private Dictionary<string, object> values = new Dictionary<string, object>();

		internal IEnumerable<string> OptionNames
		{
			get { return names.AsReadOnly(); }
		}

		protected void AddOption(string optionName, object defaultValue)
		{
			if (optionName == null)
			{
				throw new ArgumentNullException(nameof(optionName));
			}
			if (!defaultValues.ContainsKey(optionName))
			{
				names.Add(optionName);
			}
			defaultValues[optionName] = defaultValue;
			values[optionName] = defaultValue;
		}

		protected void ChangeDefaultValue(string optionName, object defaultValue)
		{
			CheckOption(optionName);
			if (Equals(values[optionName], defaultValues[optionName]))
			{
				values[optionName] = defaultValue;
			}
			defaultValues[optionName] = defaultValue;
		}

		public virtual void SetDefaults()
		{
			foreach (string name in names.ToArray())
			{
				SetValue(name, defaultValues[name]);
			}
		}

		public virtual object GetValue(string optionName)
		{
			CheckOption(optionName);
			return values[optionName];
		}

		public T GetValue<T>(string optionName)
		{
			return ConvertValue<T>(GetValue(optionName));
		}

		public virtual void SetValue(string optionName, object value)
		{
			CheckOption(optionName);
			values[optionName] = value;
		}

		public virtual object GetDefaultValue(string optionName)
		{
			CheckOption(optionName);
			return defaultValues[optionName];
		}

		public T GetDefaultValue<T>(string optionName)
		{
			return ConvertValue<T>(GetDefaultValue(optionName));
		}

		public virtual bool IsOptionSupported(string optionName)
		{
			return optionName != null && defaultValues.ContainsKey(optionName);
		}

		public virtual object Clone()
		{
			OptionGroupBase clone = (OptionGroupBase)MemberwiseClone();
			clone.names = new List<string>(names);
			clone.defaultValues = new Dictionary<string, object>(defaultValues);
			clone.values = new Dictionary<string, object>(values);
			return clone;
		}

		public virtual void CopyTo(IOptionGroup optionGroup)
		{
			if (optionGroup == null)
			{
				throw new ArgumentNullException(nameof(optionGroup));
			}
			foreach (string name in names)
			{
				if (optionGroup.IsOptionSupported(name))
				{
					optionGroup.SetValue(name, GetValue(name));
				}
			}
		}

		private void CheckOption(string optionName)
		{
			if (optionName == null || !defaultValues.ContainsKey(optionName))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The option '{0}' is not supported by the option group {1}.", optionName, GetType().Name), nameof(optionName));
			}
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
			if (type.IsEnum)
			{
				string text = value as string;
				return (T)(text != null ? Enum.Parse(type, text, true) : Enum.ToObject(type, value));
			}
			if (value is string)
			{
				TypeConverter converter = TypeDescriptor.GetConverter(type);
				if (converter.CanConvertFrom(typeof(string)))
				{
					return (T)converter.ConvertFromInvariantString((string)value);
				}
			}
			return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
