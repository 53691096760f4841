/*
 * Adds the ExecuteScript button to the database menu and to the standard toolbar, and adds
 * CreateScriptsFolderMenu to the database menu only when ComparerScriptsFolder is available.
 */
using Devart.Shell;
using Devart.Shell.Common;

namespace ScriptMenus
{
    /// <summary>
    /// Commands integration.
    /// </summary>
    internal class ScriptCommandBars
    {
        /// <summary>
        /// Initializes context menus and toolbars.
        /// </summary>
        public static void AddScriptCommandBars()
        {
            // Toolbars
            ICommandBarService toolbars = ServiceManager.CommandBars;
            toolbars.AddBarControl(CommandBarControlType.Button, "ExecuteScript", "ScriptExecution", "CRDatabaseMenu", 3020);
            // This targets the ToolbarStandard bar created in
            // StandardCommands.BuildStandardCommandBars, with the BeginGroup flag.
            toolbars.AddBarControl(CommandBarControlType.Button, "ExecuteScript", "ScriptExecution", "ToolbarStandard", 600, -1, CommandBarItemFlags.BeginGroup);

            if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "CreateScriptsFolderMenu", "Database", "CRDatabaseMenu", 330);
            }
        }
    }
}
