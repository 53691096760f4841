using System;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("A886236A-FB2D-4B35-A015-7C995A3E8D1B")]
	public interface IOptionService : IService
	{
		object GetValue(string groupName, string optionName);

		object GetDefaultValue(string groupName, string optionName);

		void SetValue(string groupName, string optionName, object value);

		IOptionGroup GetOptionGroup(string groupName);

		IOptionGroup StartEditGroup(string groupName);

		void FinishEditGroup(string groupName, bool applyChanges);

		event EventHandler<OptionsChangedEventArgs> OptionsChanged;
	}
}
