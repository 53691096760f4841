using System.Collections.Generic;

namespace Devart.Shell
{
	public interface IOptionGroupController
	{
		string GetName(object context, IOptionGroup group, string name);

		string GetDisplayText(object context, IOptionGroup group, string name);

		string GetDescription(object context, IOptionGroup group, string name);

		bool IsEnabled(object context, IOptionGroup group, string name);

		bool IsVisible(object context, IOptionGroup group, string name);

		bool HasSpecialEditor(object context, IOptionGroup group, string name);

		object GetValue(object context, IOptionGroup group, string name);

		object GetDefaultValue(object context, IOptionGroup group, string name);

		bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh);

		bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh);

		bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh);
	}
}
