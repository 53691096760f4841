/*
 * Declares the standard SQL-document commands, places their buttons on toolbars and menus, and
 * binds handlers that create new SQL documents or open the product features page.
 * BuildStandardCommandBars declares commands on the registrator by name and category, then adds
 * bar controls through the command bar service, and many of these are gated by
 * feature-availability checks. RegisterStandardHandlers binds handlers to the same name and
 * category pairs, using the same QueryBuilder check as the NewQuery declaration. Both
 * document-creating handlers go through CreateSqlDocument, which reuses the connection of the
 * active SQL document when there is one.
 */
using System;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Document;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Commands
{
    /// <summary>
    /// Commands integration per home page type product.
    /// </summary>
    internal static class StandardCommands
    {
        /// <summary>
        /// Integrates commands.
        /// </summary>
        /// <param name="iRegistrator">Commands registrator.</param>
        public static void BuildStandardCommandBars(ICommandsIntegration iRegistrator)
        {
            // Commands are declared on the registrator, while command bars and their controls are
            // added through this service.
            ICommandBarService toolbars = ServiceManager.CommandBars;
            // Commands:

            iRegistrator.Add("NewDefaultDocument", "Standard", "File", string.Empty, string.Empty, 1000, CommandBehaviour.Default);
            // NewSql and NewDefaultDocument are both bound to CreateSqlCodeDocument in
            // RegisterStandardHandlers, so both open a code-view SQL document.
            iRegistrator.Add("NewSql", "Standard", "File", StudioSR.NewSqlEditorCmdText2, StudioSR.NewSqlEditorCmdToolTip, 800, CommandBehaviour.Default);
            // NewQuery is declared under the same QueryBuilder check that guards its handler
            // registration, so the command and its handler appear only together.
            if (ServiceManager.Features.IsAvailable("QueryBuilder"))
            {
                iRegistrator.Add("NewQuery", "Standard", "File", SR.NewQueryBuilderNewCmdText, StudioSR.NewQueryBuilderToolCmdTooltip, 1900, CommandBehaviour.Default);
            }
            // UnsupportedFeature is declared with a null parent and null texts and -1 as its
            // number; its handler opens the features URL from the product info.
            iRegistrator.Add("UnsupportedFeature", "Standard", null, null, null, -1, CommandBehaviour.Default);

            // The ToolbarStandard bar is created here by name, and the toolbar buttons below and
            // those in ScriptCommandBars are attached to it through that name.
            toolbars.AddCommandBar(CommandBarType.Toolbar, "ToolbarStandard", StudioSR.Standard, null, 10, true);

            toolbars.AddBarControl(CommandBarControlType.Button, "ShowContents", "Standard", "CRHelpMenu", 1010);
            toolbars.AddBarControl(CommandBarControlType.Button, "Feedback", "Standard", "CRHelpMenu", 3020);
            toolbars.AddBarControl(CommandBarControlType.Button, "SuggestFeature", "Standard", "CRHelpMenu", 3025);
            // CheckUpdates is placed under the CheckUpdate category, not Standard like the other
            // help-menu buttons.
            toolbars.AddBarControl(CommandBarControlType.Button, "CheckUpdates", "CheckUpdate", "CRHelpMenu", 3030);

            // Necessary commands:

            if (ServiceManager.Features.IsAvailable("DatabaseExplorer"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "ShowExplorer", "ObjectExplorer", "CRViewMenu", 1010);
            }
            if (ServiceManager.Features.IsAvailable("SummaryWindow"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "ShowSummary", "SytaTor", "CRViewMenu", 1040);
            }

            if (ServiceManager.Features.IsAvailable("DocumentOutline"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "ShowDocOutline", "SytaTor", "CRViewMenu", 1530);
            }

            // NewConnectionNew is always added to DocumentConnection, but its database-menu entry
            // uses 510 or 110 depending on SchemaComparerToolBehavior, so it is added exactly once
            // to that menu.
            toolbars.AddBarControl(CommandBarControlType.Button, "NewConnectionNew", "SytaTor", "DocumentConnection", 505);
            if (ServiceManager.Features.IsAvailable("SchemaComparerToolBehavior"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "NewConnectionNew", "SytaTor", "CRDatabaseMenu", 510);
            }
            else
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "NewConnectionNew", "SytaTor", "CRDatabaseMenu", 110);
            }

            // ConnectionManager appears on both the database menu and DocumentConnection only when
            // its feature is available; otherwise it is on neither.
            if (ServiceManager.Features.IsAvailable("ConnectionManager"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "ConnectionManager", "SytaTor", "CRDatabaseMenu", 520);
                toolbars.AddBarControl(CommandBarControlType.Button, "ConnectionManager", "SytaTor", "DocumentConnection", 520);
            }
            // Database situational menu:
            toolbars.AddCommandBar(CommandBarType.SituationalMenu, "CRDatabaseMenu", StudioSR.DatabaseBar_DisplayName, "CRMainMenu", 540, true);
            // NewSql carries the BeginGroup flag on the standard toolbar.
            toolbars.AddBarControl(CommandBarControlType.Button, "NewSql", "Standard", "ToolbarStandard", 510, null, CommandBarItemFlags.BeginGroup);
            if (ServiceManager.Features.IsAvailable("QueryBuilder"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "NewQuery", "Standard", "ToolbarStandard", 520, -1, CommandBarItemFlags.BeginGroup);
                // NewFile needs QueryBuilder plus either DataComparer or SchemaComparer; without
                // QueryBuilder it is never added, whatever the comparer features.
                if (ServiceManager.Features.IsAvailable("DataComparer") || ServiceManager.Features.IsAvailable("SchemaComparer"))
                {
                    toolbars.AddBarControl(CommandBarControlType.Button, "NewFile", "Standard", "ToolbarStandard", 540);
                }
            }

            // Open is a split button and Undo and Redo are drop-downs, each passing a popup name
            // as the extra argument; the other buttons here are plain.
            toolbars.AddBarControl(CommandBarControlType.SplitButton, "Open", "Standard", "ToolbarStandard", 1010, "PopupRecentFiles");
            toolbars.AddBarControl(CommandBarControlType.Button, "Save", "Standard", "ToolbarStandard", 1020);
            toolbars.AddBarControl(CommandBarControlType.Button, "SaveAll", "Standard", "ToolbarStandard", 1030);
            toolbars.AddBarControl(CommandBarControlType.Button, "Cut", "Standard", "ToolbarStandard", 1510);
            toolbars.AddBarControl(CommandBarControlType.Button, "Copy", "Standard", "ToolbarStandard", 1520);
            toolbars.AddBarControl(CommandBarControlType.Button, "Paste", "Standard", "ToolbarStandard", 1530);
            toolbars.AddBarControl(CommandBarControlType.ButtonDropDown, "Undo", "Standard", "ToolbarStandard", 2010, "PopupUndoList");
            toolbars.AddBarControl(CommandBarControlType.ButtonDropDown, "Redo", "Standard", "ToolbarStandard", 2020, "PopupRedoList");

            toolbars.AddBarControl(CommandBarControlType.Button, "NewSqlTool", "Standard", "CRFileNew", 1010);
            if (ServiceManager.Features.IsAvailable("QueryBuilder"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "NewQueryTool", "Standard", "CRFileNew", 1020);
            }

            if (ServiceManager.Features.IsAvailable("StartPage"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "ShowStartPage", "Standard", "CRViewMenu", 900);
            }

            if (ServiceManager.Features.IsAvailable("Search"))
            {
                toolbars.AddBarControl(CommandBarControlType.Button, "FindObjectMenu", "SytaTor", "CRDatabaseMenu", 2515);
            }
        }

        /// <summary>
        /// Declares command handlers.
        /// </summary>
        /// <param name="iHandlerRegistrator">Commands handlers registrator.</param>
        public static void RegisterStandardHandlers(ICommandHandlerRegistrator iHandlerRegistrator)
        {
            // Handlers are bound by the same name and "Standard" category used in
            // BuildStandardCommandBars; the last argument is null for each of them.
            iHandlerRegistrator.RegisterCommandHandlers("NewDefaultDocument", "Standard", new CommandHandler(CreateSqlCodeDocument), null);
            iHandlerRegistrator.RegisterCommandHandlers("NewSql", "Standard", new CommandHandler(CreateSqlCodeDocument), null);
            if (ServiceManager.Features.IsAvailable("QueryBuilder"))
            {
                iHandlerRegistrator.RegisterCommandHandlers("NewQuery", "Standard", new CommandHandler(CreateSqlDesignDocument), null);
            }

            iHandlerRegistrator.RegisterCommandHandlers("UnsupportedFeature", "Standard", new CommandHandler(OpenFeaturesPage), null);
        }

        /// <summary>
        /// Creates new sql document (code view).
        /// </summary>
        /// <param name="command">Execution command.</param>
        /// <param name="status">Execution status.</param>
        /// <param name="param">Additional parameter.</param>
        private static void CreateSqlCodeDocument(ICommand command, ref CommandStatus status, object param)
        {
            CreateSqlDocument("Code");
        }

        /// <summary>
        /// Creates new sql document (design view).
        /// </summary>
        /// <param name="command">Execution command.</param>
        /// <param name="status">Execution status.</param>
        /// <param name="param">Additional parameter.</param>
        private static void CreateSqlDesignDocument(ICommand command, ref CommandStatus status, object param)
        {
            CreateSqlDocument("Design");
        }

        /// <summary>
        /// Creates new sql document with specified view.
        /// </summary>
        /// <param name="view">Document view.</param>
        internal static void CreateSqlDocument(string view)
        {
            // The as-casts leave document null when no window is active, the window is not a
            // document window, or its document is not an ISqlDocument, and the new document then
            // starts without a connection.
            var document = (ServiceManager.Windows.ActiveWindow as IDocumentWindow)?.Document as ISqlDocument;
            // The moniker is generated from an empty name and the requested view, either "Code" or
            // "Design" from the two handlers.
            var moniker = DocumentUtils.GenerateSqlMoniker(String.Empty, view);
            var data = new DocumentData { View = view };
            var sqlDocument = ServiceManager.Documents.CreateDocument(moniker, data);
            // The connection is inherited only if the active SQL document has a ConnectionSupport;
            // the explicit cast throws InvalidCastException if CreateDocument returns something
            // that is not an ISqlDocument.
            if (document != null && document.ConnectionSupport != null)
            {
                ((ISqlDocument)sqlDocument).ConnectionSupport = document.ConnectionSupport;
                ((ISqlDocument)sqlDocument).DatabaseName = document.DatabaseName;
            }

            // The window is created after the connection and database name have been set on the
            // document.
            ServiceManager.Windows.CreateDocumentWindow(sqlDocument);
        }

        // Command handlers:
        private static void OpenFeaturesPage(ICommand command, ref CommandStatus status, object param)
        {
            // The URL is read from the product info and OpenUrlCommand is executed with a null
            // parameter; the command, status and param arguments are not used.
            new OpenUrlCommand(ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.FeaturesUrl), "Features").Execute(null);
        }
    }
}
