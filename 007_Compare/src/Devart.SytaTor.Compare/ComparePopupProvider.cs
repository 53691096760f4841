/*
 * Adds the compare document's commands to a command bar, and fills the source and target object
 * submenus with the commands that the compared database object's own popup provider offers.
 * GetPopupCommands stores that provider and the object it was given in two fields. UpdateCommand
 * and InvokeCommand then send commands from other groups to that pair instead of to the base
 * class. So a forwarded command works only after GetPopupCommands has built the matching submenu,
 * and a later call that does not delegate clears the pair.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Compare
{
    internal class ComparePopupProvider : PopupProvider
    {
        /// <summary>
        /// Object whose type-specific commands fill the current submenu; it is set only when a
        /// popup provider for its type was found.
        /// </summary>
        private IDbObject popupDbObject;
        private IPopupProvider popupProvider;

        public ComparePopupProvider()
        {
            // The checks below use this group name to tell the provider's own commands apart from
            // forwarded ones.
            CommandGroup = "DocumentCompare";
        }

        protected override void Initialize(string bar, string menu)
        {
            RegisterCommandInfo("ComparisonGroupBy", bar, 520, CommandBarControlType.Menu);
            RegisterCommandInfo("ObjectsFilter", bar, 530, CommandBarControlType.Button);
            RegisterCommandInfo("ComparisonSourceObject", bar, 1530, CommandBarControlType.Menu);
            RegisterCommandInfo("ComparisonTargetObject", bar, 1540, CommandBarControlType.Menu);
            // The project edit buttons appear only when the Projects module is registered, and the
            // report button only when its feature is available.
            if (ServiceManager.Modules.IsModuleRegistered(CommonModules.ProjectsGuid))
            {
                RegisterCommandInfo("ComparisonEditProjectSourceItem", bar, 1550, CommandBarControlType.Button);
                RegisterCommandInfo("ComparisonEditProjectTargetItem", bar, 1560, CommandBarControlType.Button);
            }
            RegisterCommandInfo("ExcludeSelected", bar, 1010, CommandBarControlType.Button);
            RegisterCommandInfo("IncludeSelected", bar, 1020, CommandBarControlType.Button);
            if (ServiceManager.Features.IsAvailable("ComparerReport"))
                RegisterCommandInfo("GenerateComparisonReport", bar, 1620, CommandBarControlType.Button);
            RegisterCommandInfo("ChangeComparison", bar, 2010, CommandBarControlType.Button);
            RegisterCommandInfo("Refresh", bar, 2020, CommandBarControlType.Button);
            RegisterCommandInfo("Synchronize", bar, 2030, CommandBarControlType.Button);

            // These four buttons name ComparisonGroupBy, the menu registered above, as their
            // parent.
            RegisterCommandInfo("ComparisonGroupByStatus", bar, "ComparisonGroupBy", bar, 510, CommandBarControlType.Button);
            RegisterCommandInfo("ComparisonGroupByType", bar, "ComparisonGroupBy", bar, 520, CommandBarControlType.Button);
            RegisterCommandInfo("ComparisonGroupByOperation", bar, "ComparisonGroupBy", bar, 530, CommandBarControlType.Button);
            RegisterCommandInfo("ComparisonGroupByNoGroup", bar, "ComparisonGroupBy", bar, 540, CommandBarControlType.Button);

            base.Initialize(bar, menu);
        }

        public override IList<CommandInfo> GetPopupCommands(object context, ICommand command)
        {
            // A command from another group that arrives while a delegated submenu is active
            // belongs to that submenu, so the stored provider answers it and the stored state is
            // kept.
            if (command != null && command.Group != "DocumentCompare" && popupDbObject != null && popupProvider != null)
            {
                return popupProvider.GetPopupCommands(context, command);
            }

            // Any other request starts fresh, so a stale object from an earlier popup can't
            // receive commands.
            popupDbObject = null;
            popupProvider = null;

            IList<CommandInfo> commands = base.GetPopupCommands(context, command);
            // A non-null result means the base class handled the command as one of its own.
            if (commands != null)
                return commands;

            IList<IComparisonObject> objectsList = context as IList<IComparisonObject>;
            // Only a selection of exactly one comparison object gets object submenus; otherwise
            // the null from the base class is returned.
            if (objectsList.Count != 1)
                return commands;

            List<CommandInfo> popupCommands = new List<CommandInfo>();

            IDbObject dbObject = null;
            // The command name picks the side: ComparisonSourceObject reads Source and
            // ComparisonTargetObject reads Target; any other name leaves the list empty.
            if (command.Name == "ComparisonSourceObject")
                dbObject = objectsList[0].Source;
            else if (command.Name == "ComparisonTargetObject")
                dbObject = objectsList[0].Target;

            if (dbObject != null)
            {
                // The lookup uses the object's runtime type; if no provider exists, an empty list
                // is returned and both fields stay null.
                popupProvider = ServiceManager.CommandBars.GetPopupProvider(dbObject.GetType());
                if (popupProvider != null)
                {
                    // The provider receives the cache-managed object rather than the comparison's
                    // own instance, and it is asked with a null command for its top-level
                    // commands.
                    dbObject = getSerializedDbObject(dbObject);

                    popupCommands.AddRange(popupProvider.GetPopupCommands(dbObject, null));

                    popupDbObject = dbObject;
                }
            }

            return popupCommands;
        }

        public override CommandStatus UpdateCommand(ICommand command, object context)
        {
            // SourceControl commands are excluded as well, so the base class still handles them.
            if (command.Group != "DocumentCompare" && popupDbObject != null && popupProvider != null && command.Group != "SourceControl")
            {
                return popupProvider.UpdateCommand(command, popupDbObject);
            }
            return base.UpdateCommand(command, context);
        }

        public override CommandStatus InvokeCommand(ICommand command, object context)
        {
            if (command.Group != "DocumentCompare" && popupDbObject != null && popupProvider != null && command.Group != "SourceControl")
            {
                return popupProvider.InvokeCommand(command, popupDbObject);
            }
            return base.InvokeCommand(command, context);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed. Suppression is OK here.")]
        private static IDbObject getSerializedDbObject(IDbObject dbObject)
        {
            // The object's id is looked up in the cache manager for its connection. If nothing is
            // stored under that id, a new object of the same full name and type is created and the
            // compared object's data is copied into it. This returns null when creation fails.
            IDbObjectCache cache = ServiceManager.GetContainer(dbObject.ConnectionSupport.Provider).Resolve<IDbObjectCache>();
            IDbObjectManager manager = cache.GetManager(dbObject.ConnectionSupport);
            string objectId = manager.GetObjectId(dbObject);
            IDbObject serializedDbObject = manager.GetObject(objectId);
            if (serializedDbObject == null)
            {
                serializedDbObject = manager.CreateObjectByType(dbObject.FullName, true, false, false, null, dbObject.ObjectType);
                if (serializedDbObject != null)
                    ((DbObject)dbObject).CopyTo((DbObject)serializedDbObject, false);
            }

            return serializedDbObject;
        }
    }

}
