using System.Collections.Generic;
using System.Windows.Forms;

namespace Devart.Shell
{
	public interface IOptionPage
	{
		string HelpKeyword { get; }

		bool IsPageAvailable { get; }

		bool HasRestrictions { get; }

		string NotificationText { get; }

		bool CanResetPageDefaults { get; }

		string OptionGroupId { get; }

		bool CustomResetPageDefault { get; }

		IEnumerable<string> PageOptions { get; }

		void UpdateFromGroup(IOptionGroup group);

		void LoadToControls();

		void LoadToControls(IOptionGroup optionGroup);

		void NavigateToItem(string itemPath);

		void ApplyChanges();

		void DiscardChanges();

		bool ValidateControls();

		bool BeforeApplyChanges(IWin32Window owner);

		bool BeforeDiscardChanges(IWin32Window owner);

		void ResetPageToDefault(IOptionGroup optionGroup);
	}
}
