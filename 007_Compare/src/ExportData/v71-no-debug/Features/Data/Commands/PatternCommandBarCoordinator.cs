/*
 * Registers the comparison popup's commands when the provider initializes. ComparisonFilter is a
 * SubItem with eight filter commands nested under it, and ShowObjectMapping and
 * ChangeSyncDirection are standalone commands.
 */
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Compare
{
	internal class PatternCommandBarCoordinator : PopupProvider
	{
		protected override void Initialize(string resourceNamespace, string applicationName)
		{
			// The base setup runs before any command is registered on this provider.
			base.Initialize(resourceNamespace, applicationName);
			// The overload without a parent argument creates a top-level entry. The six-argument
			// overload adds a parent id and its namespace, which is how the commands below attach
			// to this submenu.
			base.RegisterCommandInfo("ComparisonFilter", resourceNamespace, 510, CommandBarControlType.SubItem);
			base.RegisterCommandInfo("ComparisonFilterAll", resourceNamespace, "ComparisonFilter", resourceNamespace, 520, CommandBarControlType.Command);
			base.RegisterCommandInfo("ComparisonFilterDifferent", resourceNamespace, "ComparisonFilter", resourceNamespace, 1010, CommandBarControlType.Command);
			base.RegisterCommandInfo("ComparisonFilterEqual", resourceNamespace, "ComparisonFilter", resourceNamespace, 1020, CommandBarControlType.Command);
			base.RegisterCommandInfo("ComparisonFilterConflict", resourceNamespace, "ComparisonFilter", resourceNamespace, 1070, CommandBarControlType.Command);
			base.RegisterCommandInfo("ComparisonFilterSelected", resourceNamespace, "ComparisonFilter", resourceNamespace, 2010, CommandBarControlType.Command);
			base.RegisterCommandInfo("ComparisonFilterUnSelected", resourceNamespace, "ComparisonFilter", resourceNamespace, 2020, CommandBarControlType.Command);
			base.RegisterCommandInfo("ComparisonFilterValid", resourceNamespace, "ComparisonFilter", resourceNamespace, 3010, CommandBarControlType.Command);
			base.RegisterCommandInfo("ComparisonFilterInValid", resourceNamespace, "ComparisonFilter", resourceNamespace, 3020, CommandBarControlType.Command);
			// These two commands pass no parent, so they sit outside the filter submenu.
			base.RegisterCommandInfo("ShowObjectMapping", resourceNamespace, 2110, CommandBarControlType.Command);
			base.RegisterCommandInfo("ChangeSyncDirection", resourceNamespace, 2120, CommandBarControlType.Command);
		}
	}
}
