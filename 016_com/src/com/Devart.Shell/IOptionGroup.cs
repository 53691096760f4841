using System;

namespace Devart.Shell
{
	public interface IOptionGroup : ICloneable
	{
		object GetValue(string name);

		T GetValue<T>(string name);

		void SetValue(string name, object value);

		object GetDefaultValue(string name);

		T GetDefaultValue<T>(string name);

		bool IsOptionSupported(string name);

		void CopyTo(IOptionGroup optionGroup);
	}
}
