/*
 * Registers command handlers that start data or schema comparisons and open saved comparison
 * files, depending on which comparer features are available. The constructor stores the
 * registrator and UI constants and then registers at once, so both must be ready before
 * construction. The comparison commands share one update handler, which enables them only while at
 * least one database provider exists. Invoking a comparison resolves a wizard and a comparison
 * object from the provider's container. It then fills the source and target settings from command
 * parameters or from the explorer selection, and runs the wizard.
 */
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Core.Interfaces.Services.Command;
using System;
using System.Collections.Generic;
using System.Text;
using Devart.Shell.Core;
using Devart.SytaTor.Compare.Wizards;
using Devart.Shell.Common.Utils;
using Devart.SytaTor.Wizards;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
    public class CompareModuleCommandHandlers
    {
        protected ICommandHandlerRegistrator commandTarget = null;
        protected CompareUIConsts uiConsts = null;

        public CompareModuleCommandHandlers(ICommandHandlerRegistrator commandTarget, CompareUIConsts uiConsts)
        {
            this.commandTarget = commandTarget;
            this.uiConsts = uiConsts;
            // A virtual method is called from the constructor, so an override runs before a
            // derived class's constructor body has run.
            this.RegisterCommandHandlers();
        }

        protected virtual void RegisterCommandHandlers()
        {
            var dataCompareSupported = ServiceManager.Features.IsAvailable("DataComparerUI");
            var schemaCompareSupported = ServiceManager.Features.IsAvailable("SchemaComparerUI");

            // If neither comparer feature is available, no command is registered at all.
            if (!dataCompareSupported &&!schemaCompareSupported)
            {
                return;
            }

            // The extra menu commands in the "DatabaseCompare" group are registered only when the
            // shell runs inside Visual Studio.
            bool isIdeTypeStudio = ServiceManager.Shell.IdeType == IdeType.VisualStudio;
            string commandGroup = uiConsts.CommandGroup;

            if (dataCompareSupported)
            {
                this.RegisterDataCompare(isIdeTypeStudio, commandGroup);
            }
            if (schemaCompareSupported)
            {
                this.RegisterSchemaCompare(isIdeTypeStudio, commandGroup);
            }
        }

        protected void RegisterDataCompare(bool isIdeTypeStudio, string commandGroup)
        {
            commandTarget.RegisterCommandHandlers("DataComparison", commandGroup, this.DataComparison_Invoke, Comparison_Update);
            // The open command is registered without an update handler, unlike the comparison
            // commands.
            commandTarget.RegisterCommandHandlers("OpenDataComparison", commandGroup, OpenDataComparison_Invoke, null);

            if (isIdeTypeStudio)
            {
                commandTarget.RegisterCommandHandlers("DataComparisonMenu", "DatabaseCompare", this.DataComparison_Invoke, Comparison_Update);
            }
        }

        protected void RegisterSchemaCompare(bool isIdeTypeStudio, string commandGroup)
        {
            commandTarget.RegisterCommandHandlers("SchemaComparison", commandGroup, this.SchemaComparison_Invoke, Comparison_Update);
            commandTarget.RegisterCommandHandlers("OpenSchemaComparison", commandGroup, OpenSchemaComparison_Invoke, null);

            if (isIdeTypeStudio)
            {
                commandTarget.RegisterCommandHandlers("SchemaComparisonMenu", "DatabaseCompare", this.SchemaComparison_Invoke, Comparison_Update);
            }
        }

        private void OpenDataComparison_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            var encoding = System.Text.Encoding.Default;
            // Shows the shell's open dialog filtered to data comparison files.
            ServiceManager.UIShell.OpenFilesViaOpenDialog(null, out encoding, CompareSR.DcompFileFilter);
        }       

        private void DataComparison_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            ShowWizard<IDataComparisonWizard, IDataComparison>(this.uiConsts.ProviderId, instance);
        }

        private static void OpenSchemaComparison_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            var encoding = System.Text.Encoding.Default;
            // Same as the data variant, but filtered to schema comparison files.
            ServiceManager.UIShell.OpenFilesViaOpenDialog(null, out encoding, CompareSR.ScompFileFilter);
        }

        private void SchemaComparison_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            ShowWizard<ISchemaComparisonWizard, ISchemaComparison>(this.uiConsts.ProviderId, instance);
        }

        static void Comparison_Update(ICommand command, ref CommandStatus status, object instance)
        {
            var providerService = ServiceManager.GetService<IDatabaseProviderService>();
            // The command is enabled only when the provider service reports a count above zero.
            command.Enabled = providerService.Count > 0 ? true : false;
        }

        /// <summary>
        /// Shared by the data and schema commands. TWizard and TComparison are resolved from the
        /// container of the provider whose id is given.
        /// </summary>
        private static void ShowWizard<TWizard, TComparison>(Guid providerId, object instance)
        {
            IWizard dataComparisonWizard = null;
            
            var comparisonService = ServiceManager.GetContainer(providerId).Resolve<IComparisonService>();
            try
            {
                dataComparisonWizard = (IWizard)comparisonService.Container.Resolve<TWizard>();
            }
            catch (Exception ex)
            {
                // A resolution failure whose inner exception is OperationCanceledException ends
                // quietly without showing a wizard. Any other failure is rethrown with its
                // original stack.
                if (ex.InnerException is OperationCanceledException)
                {
                    return;
                }
                throw;
            }
            
            // The comparison object is attached before any source or target property is set.
            dataComparisonWizard.SetProperty("Comparison", comparisonService.Container.Resolve<TComparison>());

            // Callers may pass ready-made ComparisonCommandParameters as the instance. Any other
            // instance is turned into parameters from the explorer selection.
            var cmdParams = instance as ComparisonCommandParameters;
            if (cmdParams == null)
            {
                cmdParams = CreateComparisonParamenters(instance);
            }

            // Only one source kind is used, in this priority order: repository, then scripts
            // folder, then live connection. For example, if both SourceRepositoryInfo and
            // SourceScriptsFolder are set, only the repository reaches the wizard.
            if (cmdParams.SourceRepositoryInfo != null)
            {
                var metadataProvider = new SourceControlMetadataProviderInfo()
                {
                    RepositoryInfo = cmdParams.SourceRepositoryInfo,
                    RevisionId = cmdParams.SourceRevisionId,
                };
                dataComparisonWizard.SetProperty("SourceSourceControlMetadataProvider", metadataProvider);
            }
            else if (!string.IsNullOrEmpty(cmdParams.SourceScriptsFolder))
            {
                dataComparisonWizard.SetProperty("SourceScriptsFolderMetadataProvider", cmdParams.SourceScriptsFolder);
            }
            else if (cmdParams.SourceConnection != null)
            {
                dataComparisonWizard.SetProperty("SourceDataConnectionSupport", cmdParams.SourceConnection.ConnectionSupport);
                // A schema is passed only together with a live connection, and only when it is
                // non-empty.
                if (!string.IsNullOrEmpty(cmdParams.SourceSchema))
                {
                    dataComparisonWizard.SetProperty("SourceSchema", cmdParams.SourceSchema);
                }
            }

            // The target side follows the same priority as the source side.
            if (cmdParams.TargetRepositoryInfo != null)
            {
                var metadataProvider = new SourceControlMetadataProviderInfo()
                {
                    RepositoryInfo = cmdParams.TargetRepositoryInfo,
                    RevisionId = cmdParams.TargetRevisionId,
                };
                dataComparisonWizard.SetProperty("TargetSourceControlMetadataProvider", metadataProvider);
            }
            else if (!string.IsNullOrEmpty(cmdParams.TargetScriptsFolder))
            {
                dataComparisonWizard.SetProperty("TargetScriptsFolderMetadataProvider", cmdParams.TargetScriptsFolder);
            }
            else if (cmdParams.TargetConnection != null)
            {
                dataComparisonWizard.SetProperty("TargetDataConnectionSupport", cmdParams.TargetConnection.ConnectionSupport);
                if (!string.IsNullOrEmpty(cmdParams.TargetSchema))
                {
                    dataComparisonWizard.SetProperty("TargetSchema", cmdParams.TargetSchema);
                }
            }

            // Runs the wizard only after all of its properties have been set.
            dataComparisonWizard.Execute();
        }

        /// <summary>
        /// Uses the first selected explorer node as the source and the second as the target; any
        /// further nodes are ignored. Without a selection, the command instance alone supplies the
        /// source.
        /// </summary>
        static ComparisonCommandParameters CreateComparisonParamenters(object instance)
        {
            IDataConnectionSupport connectionSupport = null;
            IDataConnectionSupport compatibleConnectionSupport = null;
            IDbObject database = null;
            IDbObject compatibleDatabase = null;

            IList<INode> selectedNodes = null;

            // Checks IsRegistered before resolving, because the explorer service may not be
            // present in the container.
            if (ServiceManager.Container.IsRegistered<IExplorerService>())
            {
                var explorerService = ServiceManager.Container.Resolve<IExplorerService>();
                if (explorerService.HierarchyWindow != null)
                {
                    selectedNodes = explorerService.HierarchyWindow.SelectedNodes;
                }
            }

            if (selectedNodes != null && selectedNodes.Count > 0)
            {
                connectionSupport = PopupProviderUtils.GetConnectionSupportByObject(selectedNodes[0], false);
                database = PopupProviderUtils.GetDatabase(selectedNodes[0]);

                if (selectedNodes.Count > 1)
                {
                    compatibleConnectionSupport = PopupProviderUtils.GetConnectionSupportByObject(selectedNodes[1], false);
                    compatibleDatabase = PopupProviderUtils.GetDatabase(selectedNodes[1]);
                }
            }
            else
            {
                connectionSupport = PopupProviderUtils.GetConnectionSupportByObject(instance, false);
                database = PopupProviderUtils.GetDbObject(instance, true);
            }
            
            var result = new ComparisonCommandParameters();
            if (connectionSupport != null)
            {
                result.SourceConnection = connectionSupport.DataConnection;
                // The schema name comes from the resolved database object if there is one, and
                // otherwise from the connection's Database.
                result.SourceSchema = database != null ? database.Name : connectionSupport.Database;
                // A target is filled only when a source connection was found. So if the first node
                // yields no connection, the second is ignored and the result stays empty.
                if(compatibleConnectionSupport != null)
                {
                    result.TargetConnection = compatibleConnectionSupport.DataConnection;
                    result.TargetSchema = compatibleDatabase != null ? compatibleDatabase.Name : compatibleConnectionSupport.Database;
                }
            }

            // May return parameters with every field null, in which case the wizard receives only
            // the comparison object.
            return result;
        }
        
    }
}
