/*
 * Registers five button commands (script preview, table mapping, operation reset, expand all and
 * collapse all) in the given command group, after the base popup provider has been initialised.
 */
using Devart.Shell;
using Devart.Shell.Common;

namespace gVDj
{
	internal class SchemaComparisonCommandInfoProvider : PopupProvider
	{
		protected override void Initialize(string commandGroup, string extensionID)
		{
			base.Initialize(commandGroup, extensionID);
			RegisterCommandInfo("ScriptPreview", commandGroup, 1610, CommandBarControlType.Button);
			RegisterCommandInfo("ShowTableMapping", commandGroup, 2015, CommandBarControlType.Button);
			RegisterCommandInfo("ResetOperationToDefault", commandGroup, 3020, CommandBarControlType.Button);
			RegisterCommandInfo("ExpandAll", commandGroup, 4020, CommandBarControlType.Button);
			RegisterCommandInfo("CollapseAll", commandGroup, 4030, CommandBarControlType.Button);
		}
	}
}
