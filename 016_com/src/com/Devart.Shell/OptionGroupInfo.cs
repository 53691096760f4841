using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Devart.Shell
{
	public class OptionGroupInfo
	{
		private OptionGroupInfo(Type type)
		{
			OptionGroupControllerAttribute attribute = (OptionGroupControllerAttribute)Attribute.GetCustomAttribute(type, typeof(OptionGroupControllerAttribute), true);
			Controller = attribute != null ? (IOptionGroupController)Activator.CreateInstance(attribute.ControllerType) : new OptionGroupController();
			Options = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
				.Select(p => new OptionInfo(p)).ToList();
		}

		public IOptionGroupController Controller { get; private set; }

		public IList<OptionInfo> Options { get; private set; }

		public static OptionGroupInfo FromType(Type type)
		{
			return new OptionGroupInfo(type);
		}

		private sealed class OptionGroupController : IOptionGroupController
		{
			public string GetName(object context, IOptionGroup group, string name)
			{
				return name;
			}

			public string GetDisplayText(object context, IOptionGroup group, string name)
			{
				return name;
			}

			public string GetDescription(object context, IOptionGroup group, string name)
			{
				return string.Empty;
			}

			public bool IsEnabled(object context, IOptionGroup group, string name)
			{
				return true;
			}

			public bool IsVisible(object context, IOptionGroup group, string name)
			{
				return true;
			}

			public bool HasSpecialEditor(object context, IOptionGroup group, string name)
			{
				return false;
			}

			public object GetValue(object context, IOptionGroup group, string name)
			{
				return group.GetValue(name);
			}

			public object GetDefaultValue(object context, IOptionGroup group, string name)
			{
				return group.GetDefaultValue(name);
			}

			public bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
			{
				group.SetValue(name, value);
				return true;
			}

			public bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
			{
				return false;
			}

			public bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
			{
				return true;
			}
		}
	}
}
