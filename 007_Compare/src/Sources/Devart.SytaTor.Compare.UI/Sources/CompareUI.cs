/*
 * Registers the comparison commands with the shell's command integration. SetupUI works out two
 * flags once and passes them to the data and schema helpers, each run only while its UI feature is
 * available. The first flag is whether the IDE type is VisualStudio. The second is whether
 * DatabaseCompare still lacks a DataComparison command. Every command goes into the caller's own
 * group, and the flags decide which extra copies also go into the shared DatabaseCompare group.
 */
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using System;
using System.Linq;

namespace Devart.SytaTor.Compare
{
    using SR = Devart.SytaTor.CompareSR;

    public static class CompareUI
    {
        public static void SetupUI(ICommandsIntegration commands, CompareUIConsts uiConsts)
        {
            bool isIdeTypeStudio = ServiceManager.Shell.IdeType == IdeType.VisualStudio;
            // This guards against registering the shared base commands twice. If DataComparison
            // already sits in DatabaseCompare, both helpers skip their DatabaseCompare copies of
            // DataComparison and SchemaComparison.
            bool canAddBaseCommands = !commands.Contains("DataComparison", "DatabaseCompare");

            // The caller's group is added here without a check. The helpers check again with
            // ContainsGroup, so they can also be called on their own.
            commands.AddGroup(uiConsts.CommandGroup);
            if (canAddBaseCommands)
                commands.AddGroup("DatabaseCompare");

            if (ServiceManager.Features.IsAvailable("DataComparerUI"))
            {
                AddDataCompareCommands(uiConsts, isIdeTypeStudio, commands, canAddBaseCommands);
            }

            if (ServiceManager.Features.IsAvailable("SchemaComparerUI"))
            {
                AddSchemaCompareCommands(uiConsts, isIdeTypeStudio, commands, canAddBaseCommands);
            }

        }

        /// <summary>
        /// Adds the new and open data comparison commands to the caller's group, then to
        /// DatabaseCompare as the flags allow. Example: with the VisualStudio IDE type and
        /// DataComparison already registered, canAddBaseCommands is false. The shared group is
        /// still ensured because isIdeTypeStudio is true, and only DataComparisonMenu and
        /// OpenDataComparison are added to it.
        /// </summary>
        public static void AddDataCompareCommands(CompareUIConsts uiConsts, bool isIdeTypeStudio, ICommandsIntegration commands, bool canAddBaseCommands)
        {
            if (!commands.ContainsGroup(uiConsts.CommandGroup))
                commands.AddGroup(uiConsts.CommandGroup);

            commands.Add("DataComparison", uiConsts.CommandGroup, "Database", SR.DataComparisonNewCmdText, SR.DataComparisonNewCmdTooltip, (int)Images16.datatools_comparevaluesHS, CommandBehaviour.None);
            commands.Add("OpenDataComparison", uiConsts.CommandGroup, "Database", SR.OpenDataComparisonCmdText, string.Empty, (int)Images16.datatools_comparevaluesHS, CommandBehaviour.None);

            // The shared group is needed whenever either block below will add to it. ContainsGroup
            // stops it being added again after SetupUI or the other helper already created it.
            if ((canAddBaseCommands || isIdeTypeStudio) && !commands.ContainsGroup("DatabaseCompare"))
                commands.AddGroup("DatabaseCompare");

            if (canAddBaseCommands)
                commands.Add("DataComparison", "DatabaseCompare", "Database", SR.DataComparisonNewCmdText, SR.DataComparisonNewCmdTooltip, (int)Images16.datatools_comparevaluesHS, CommandBehaviour.None);

            if (isIdeTypeStudio)
            {
                commands.Add("DataComparisonMenu", "DatabaseCompare", "Database", SR.DataComparisonNewCmdText, SR.DataComparisonNewCmdTooltip, (int)Images16.datatools_comparevaluesHS, CommandBehaviour.None);
                commands.Add("OpenDataComparison", "DatabaseCompare", "Database", SR.OpenDataComparisonCmdText, string.Empty, (int)Images16.datatools_comparevaluesHS, CommandBehaviour.None);
            }
        }

        /// <summary>
        /// Mirrors AddDataCompareCommands for schema comparison. The commands in the caller's group
        /// and the base SchemaComparison use ActiveDatabaseConnection behaviour, while the two
        /// VisualStudio menu entries use None.
        /// </summary>
        public static void AddSchemaCompareCommands(CompareUIConsts uiConsts, bool isIdeTypeStudio, ICommandsIntegration commands, bool canAddBaseCommands)
        {
            if (!commands.ContainsGroup(uiConsts.CommandGroup))
                commands.AddGroup(uiConsts.CommandGroup);

            commands.Add("SchemaComparison", uiConsts.CommandGroup, "Database", SR.SchemaComparisonNewCmdText, SR.SchemaComparisonNewCmdToolTip, (int)Images16.dbschema_comparisonHS, CommandBehaviour.ActiveDatabaseConnection);
            commands.Add("OpenSchemaComparison", uiConsts.CommandGroup, "Database", SR.OpenSchemaComparisonCmdText, string.Empty, (int)Images16.dbschema_comparisonHS, CommandBehaviour.ActiveDatabaseConnection);

            if ((canAddBaseCommands || isIdeTypeStudio) && !commands.ContainsGroup("DatabaseCompare"))
                commands.AddGroup("DatabaseCompare");

            if (canAddBaseCommands)
            {
               commands.Add("SchemaComparison", "DatabaseCompare", "Database", SR.SchemaComparisonNewCmdText, SR.SchemaComparisonNewCmdToolTip, (int)Images16.dbschema_comparisonHS, CommandBehaviour.ActiveDatabaseConnection);
            }

            if (isIdeTypeStudio)
            {
                commands.Add("SchemaComparisonMenu", "DatabaseCompare", "Database", SR.SchemaComparisonNewCmdText, SR.SchemaComparisonNewCmdToolTip, (int)Images16.dbschema_comparisonHS, CommandBehaviour.None);
                commands.Add("OpenSchemaComparison", "DatabaseCompare", "Database", SR.OpenSchemaComparisonCmdText, string.Empty, (int)Images16.dbschema_comparisonHS, CommandBehaviour.None);

            }
        }
    }
}
