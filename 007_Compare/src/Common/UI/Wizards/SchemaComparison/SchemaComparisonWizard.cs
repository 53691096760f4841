/*
 * Runs a multi-page wizard that sets up a schema comparison and then opens it in a comparison
 * document. Callers pass in the comparison, providers, pages and caption by name through
 * SetProperty. The comparison may be assigned only once, and assigning it records a baseline
 * memento. Each time a page is validated, the controller updates and stores the settings.
 * Validating the source/target page also opens both providers. On execution the wizard creates or
 * reuses a document and either copies the comparison into it or hands ownership to it. A fresh
 * memento is compared with the baseline to set the modified flag, and then the comparison is
 * started; AfterWork opens a window for the document.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Document;

namespace Devart.SytaTor.Compare.Wizards
{
    public class SchemaComparisonWizard : SytaTorWizard, ISchemaComparisonWizard, IPropertyProvider
    {
        /// <summary>
        /// Set once the source/target page has gone through ValidateSourceTargetPage, even if
        /// validation failed. Abort uses it, together with the lack of a document, to decide that a
        /// comparison may be running and must be cancelled.
        /// </summary>
        private bool sourceTargetValidated;
        private SchemaComparison schemaComparison;
        private SchemaComparisonTableMappingPage tableMappingPage;
        private SchemaComparisonSourceTargetPage sourceTargetPage;
        /// <summary>
        /// Snapshot taken when SchemaComparison is assigned. DoExecuteInternal compares a new
        /// snapshot with it to decide whether the settings changed.
        /// </summary>
        private SchemaComparisonWizardMemento initialMemento;
        private SchemaComparisonWizardController controller;
        private SchemaSynchronization schemaSynchronization;
        private ComparisonDocument<SchemaComparisonObject> document;
        private SchemaComparisonObject selectedObject;
        /// <summary>
        /// If either the source or the target destination has one of these types,
        /// CompareWithScripts returns true and the mapping page is hidden.
        /// </summary>
        private readonly StorageTypes[] scriptStorageTypes = new StorageTypes[2] { StorageTypes.MySql, StorageTypes.Cloud };

        public SchemaComparisonWizard(IIocContainer container)
          : base(container)
        {
            Tracer.WriteInfoLine("SchemaComparisonWizard: Create.", new object[0]);
            // The controller is resolved and bound to this wizard and its window before any page
            // or validation step calls it.
            this.Controller = container.Resolve<SchemaComparisonWizardController>();
            this.Controller.Initialize((IWizard)this, this.Window, ServiceManager.Messages);
            this.Caption = CompareSR.SchemaComparisonWizardNewCaption;
            this.actionText = CompareSR.Comparison_StartText;
            this.Name = "SchemaComparisonWizard";
            this.HeaderImageId = new int?(1830);
            this.MinimalSizeCorrection = new Point(190, 14);
        }

        public SchemaComparisonWizardController Controller
        {
            get
            {
                return this.controller;
            }
            private set
            {
                this.controller = value;
            }
        }

        public SchemaComparison SchemaComparison
        {
            get
            {
                return this.schemaComparison;
            }
            set
            {
                // The setter works only while the field is null; any later assignment throws. The
                // value must be non-null because CreateMemento immediately reads its providers,
                // options, filter and mapper.
                if (this.schemaComparison != null)
                    throw new InvalidOperationException();
                this.schemaComparison = value;
                this.initialMemento = this.CreateMemento();
            }
        }

        public SchemaSynchronization SchemaSynchronization
        {
            get
            {
                return this.schemaSynchronization;
            }
            set
            {
                this.schemaSynchronization = value;
            }
        }

        public ComparisonDocument<SchemaComparisonObject> Document
        {
            get
            {
                return this.document;
            }
            set
            {
                this.document = value;
            }
        }

        public override bool Sizable
        {
            get
            {
                return true;
            }
        }

        protected override void Abort(bool closing)
        {
            // While a describer is still working, or after source/target validation with no
            // document yet, the user is always asked and the comparison is cancelled before the
            // base abort. Otherwise the user is asked only if the wizard is Modified.
            if (this.IsDescribing() || this.sourceTargetValidated && this.Document == null)
            {
                if (!ServiceManager.Messages.AskQuestion(this.Window, DbStringsRes.AbortWizard))
                    return;
                ((DatabaseComparison<SchemaComparisonObject>)this.schemaComparison).Cancel();
                base.Abort(closing);
            }
            else
            {
                if (this.Modified && !ServiceManager.Messages.AskQuestion(this.Window, DbStringsRes.AbortWizard))
                    return;
                base.Abort();
            }
        }

        protected internal virtual IOptionGroup GetSynchronizationOptions()
        {
            // The options come from the synchronization if there is one, otherwise from the
            // comparison. A ComparisonOptionsContainer yields its SynchronizationOptions
            // sub-group; any other group is returned whole.
            IOptionGroup options = this.SchemaSynchronization != null ? ((DatabaseSynchronization<SchemaComparisonObject>)this.SchemaSynchronization).Options : ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Options;
            if (options == null)
                throw new ArgumentException("Options cannot be null");
            ComparisonOptionsContainer optionsContainer = options as ComparisonOptionsContainer;
            if (optionsContainer == null)
                return options;
            return optionsContainer.SynchronizationOptions;
        }

        protected override string GetButtonHint(WizardButtons wizardButton)
        {
            // Only Aux1 gets a custom hint; every other button gets null.
            if (wizardButton == WizardButtons.Aux1)
                return CompareSR.SaveArgumentsHint;
            return (string)null;
        }

        protected override string GetButtonText(WizardButtons wizardButton)
        {
            if (wizardButton == WizardButtons.Aux1)
                return CompareSR.SaveArguments;
            return (string)null;
        }

        /// <summary>
        /// Always true in this class, and the setter discards its value. In DoExecuteInternal a
        /// true value forces the comparison to start.
        /// </summary>
        public virtual bool NeedDescribe
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public SchemaComparisonObject SelectedObject
        {
            get
            {
                return this.selectedObject;
            }
            set
            {
                this.selectedObject = value;
            }
        }

        protected virtual bool SupportsMapping
        {
            get
            {
                return false;
            }
        }

        [SpecialName]
        private bool IsDescribing()
        {
            // Returns false when there is no comparison or no describer. Otherwise it returns true
            // until the describer reports IsDone.
            if (this.schemaComparison != null && ((DatabaseComparison<SchemaComparisonObject>)this.schemaComparison).Describer != null)
                return !((DatabaseComparison<SchemaComparisonObject>)this.schemaComparison).Describer.IsDone;
            return false;
        }

        public override void SaveAsCommandLine()
        {
            // The page is fetched by the same id used in RegisterPages. Each destination is then
            // resolved to its metadata provider before the controller builds the command line.
            SchemaComparisonSourceTargetPage page = (SchemaComparisonSourceTargetPage)this.GetPage("PageSchemaComparisonSourceTarget");
            IDestination sourceDestination = page.SourceTargetControl.SourceDestination;
            IDestination targetDestination = page.SourceTargetControl.TargetDestination;
            IMetadataProvider provider1 = page.GetProvider(sourceDestination);
            IMetadataProvider provider2 = page.GetProvider(targetDestination);
            this.Controller.SaveAsCommandLine(this.Document, this.schemaComparison, this.SchemaSynchronization, sourceDestination, targetDestination, provider1, provider2);
        }

        protected override void ButtonsChanged(WizardButtons buttons, bool enabled)
        {
            // Whenever Next or Finish is being enabled and either side of the source/target page
            // uses Cloud storage, both buttons are switched off again right away.
            if (enabled && (buttons & (WizardButtons.Next | WizardButtons.Finish)) != 0)
            {
                SchemaComparisonSourceTargetPage comparisonSourceTargetPage = this.sourceTargetPage;
                if (comparisonSourceTargetPage != null && (comparisonSourceTargetPage.SourceTargetControl.SourceStorageType == StorageTypes.Cloud || comparisonSourceTargetPage.SourceTargetControl.TargetStorageType == StorageTypes.Cloud))
                    this.SetButtonsState(WizardButtons.Next | WizardButtons.Finish, false);
            }
        }

        protected override void RegisterPages()
        {
            // These page ids are the keys that CanShowPage, GetUISequenceStep, IsPageValid and
            // SetProperty test for.
            this.RegisterPage(typeof(SchemaComparisonSourceTargetPage), "PageSchemaComparisonSourceTarget", CompareSR.ComparisonSourceTargetPageCaption, CompareSR.ComparisonSourceTargetPageDescription, DbHelpKeywords.SchemaComparisonSourceTargetPage);
            this.RegisterPage(typeof(SchemaComparisonOptionsPage), "PageSchemaComparisonOptions", CompareSR.SchemaComparisonOptionsPageCaption, CompareSR.SchemaComparisonOptionsPageDescription, DbHelpKeywords.SchemaComparisonOptionsPage);
            this.RegisterPage(typeof(SchemaComparisonTableMappingPage), "PageComparisonMapping", CompareSR.SchemaComparisonTableMappingPageCaption, CompareSR.SchemaComparisonTableMappingPageDescription, DbHelpKeywords.SchemaComparisonTableMappingPage);
        }

        protected override bool CanShowPage(bool forward, string currentPageId, string candidateId)
        {
            // With immediate execution no page is shown. If an object was preselected and no page
            // is open yet, only the mapping page can come first.
            if (this.ImmediateExecution)
                return false;
            if (this.SelectedObject != null && this.CurrentPage == null)
                return candidateId == "PageComparisonMapping";
            switch (candidateId)
            {
                case "PageSchemaComparisonSourceTarget":
                    return true;
                case "PageSchemaComparisonOptions":
                    return true;
                case "PageComparisonMapping":
                    // For example, a Cloud source with an MSSQLServer target makes
                    // CompareWithScripts true, so the mapping page is skipped.
                    return !this.CompareWithScripts();
                default:
                    return false;
            }
        }

        protected bool CompareWithScripts()
        {
            // Returns false when the source/target page has not been supplied through SetProperty.
            // Otherwise it returns true if either destination's type is in scriptStorageTypes.
            if (this.sourceTargetPage == null)
                return false;
            if (!this.scriptStorageTypes.Contains<StorageTypes>(this.sourceTargetPage.SourceTargetControl.SourceDestination.Type))
                return this.scriptStorageTypes.Contains<StorageTypes>(this.sourceTargetPage.SourceTargetControl.TargetDestination.Type);
            return true;
        }

        protected override bool IsPageValid(string pageId)
        {
            if (!base.IsPageValid(pageId))
                return false;
            // For every page that passes the base check, the controller updates and stores the
            // settings. The extra source/target validation runs only when that page is the current
            // one.
            this.Controller.UpdateCompareChanges(this.schemaComparison);
            this.Controller.StoreSettings(this.schemaComparison);
            if (!(this.CurrentPageId == pageId) || !(pageId == "PageSchemaComparisonSourceTarget"))
                return true;
            return this.ValidateSourceTargetPage();
        }

        private bool ValidateSourceTargetPage()
        {
            // The mapping page is flagged for reload because its content depends on the chosen
            // sources. If SourceProvider.Open succeeds and TargetProvider.Open throws, the source
            // is left open and the method returns false after the exception is handled.
            this.ForcePagesReload("PageComparisonMapping");
            this.sourceTargetValidated = true;
            bool valid = ((SchemaComparisonSourceTargetPage)this.CurrentPage).IsPageValid && this.CheckConnectionsValid();
            if (!valid)
                ServiceManager.Messages.ShowError((IWin32Window)(this.CurrentPage as IWin32Window), DbErrorsRes.Comparison_SelectDatasources);
            else {
                try
                {
                    ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).SourceProvider.Open();
                    ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).TargetProvider.Open();
                }
                catch (Exception ex)
                {
                    ServiceManager.HandleException((object)this, ex);
                    return false;
                }
            }
            return valid;
        }

        protected override UISequenceSteps GetUISequenceStep(string pageId)
        {
            // The mapping page is marked Skip and End. Under immediate execution every other page
            // is skipped, and otherwise the base decides.
            if (pageId == "PageComparisonMapping")
                return UISequenceSteps.Skip | UISequenceSteps.End;
            if (!this.ImmediateExecution)
                return base.GetUISequenceStep(pageId);
            return UISequenceSteps.Skip;
        }

        protected override void DoExecuteInternal()
        {
            try
            {
                // This generated name is the base for a new document's file name with the .scomp
                // extension. It is also compared with an unsaved document's current name.
                string str = ((DatabaseComparison<SchemaComparisonObject>)this.schemaComparison).ProviderSpecifics.GenerateComparisonFileName(this.schemaComparison);
                bool flag = false;
                // The flag marks a newly created document, and that later forces the comparison to
                // start.
                if (this.Document == null)
                {
                    this.Document = ServiceManager.Documents.CreateDocument(DocumentUtils.GetDefaultFileName((IProject)null, str, ".scomp", true), (IDocumentData)new DocumentData() { View = "Compare" }) as ComparisonDocument<SchemaComparisonObject>;
                    flag = true;
                }
                else if (this.Document.IsNew && !string.Equals(Path.GetFileNameWithoutExtension(this.Document.FileName), str, StringComparison.Ordinal))
                {
                    str = DocumentUtils.GetDefaultFileName((IProject)null, str, ".scomp", true);
                    this.Document.FileName = str;
                    this.Document.Name = str;
                }
                SchemaComparisonWizardMemento memento = this.CreateMemento();
                ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).ErrorProvider = (IErrorProvider)this.Document;
                // True when providers, options, filter or mapping differ from the baseline. The
                // document then becomes modified, and so does any new or already modified
                // document.
                bool flag1 = !memento.Equals((object)this.initialMemento);
                this.Document.SetModified(this.Document.IsNew | this.Document.Modified | flag1);
                // If the document already owns a comparison, its synchronization is told about
                // changed settings and the wizard's comparison is copied into it; the wizard keeps
                // its own object and disposes it later. Otherwise the document takes this object,
                // and the field is cleared so Dispose leaves it alone.
                if (this.Document.Comparison != null)
                {
                    if (flag1 && this.Document.Synchronization != null)
                        this.Document.Synchronization.OnComparisonChanged(this.Document.Comparison, (DatabaseComparison<SchemaComparisonObject>)this.schemaComparison);
                    ((DatabaseComparison<SchemaComparisonObject>)this.schemaComparison).CopyTo(this.Document.Comparison);
                }
                else
                {
                    this.Document.Comparison = this.schemaComparison;
                    this.schemaComparison = (SchemaComparison)null;
                }
                // The mapping page is detached before the comparison starts.
                SchemaComparisonTableMappingPage mappingPage = this.tableMappingPage;
                if (mappingPage != null)
                    mappingPage.Unsubscribe();
                bool start;
                // Start is forced when NeedDescribe is true or the document is new. Otherwise it
                // is true when there is no result object, the describer is missing or the
                // describer was cancelled. It is false when there is no comparison, for example
                // after it was handed to the document above, or when the comparison has no result.
                if (!this.NeedDescribe && !flag)
                {
                    SchemaComparison comparison = this.SchemaComparison;
                    if (comparison != null && ((DatabaseComparison<SchemaComparisonObject>)comparison).Result != null)
                    {
                        start = ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Result.ComparisonObjects.Count == 0;
                        if (!start)
                        {
                            start = ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Describer == null;
                            if (!start)
                                start = ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Describer.Canceled;
                        }
                    }
                    else
                        start = false;
                }
                else
                    start = true;
                this.Document.StartComparison(start);
            }
            catch (NullReferenceException ex)
            {
                // The exception is rethrown with flags showing which object was null, plus the
                // current stack trace, and the original is kept as the inner exception.
                NullReferenceException referenceException = ex;
                throw new NullReferenceException(string.Format("{0}\r\n---------------------------------------------------------\r\nschemaComparison is null: {1}\r\nSchemaComparison.Result is null: {2}\r\nschemaComparison.ProviderSpecifics is null: {3}\r\nDocument is null: {4}\r\nDocumentService is null: {5}\r\n---------------------------------------------------------\r\n{6}", (object)referenceException.Message, (object)(this.schemaComparison == null), (object)(((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison)?.Result == null), (object)(((DatabaseComparison<SchemaComparisonObject>)this.schemaComparison)?.ProviderSpecifics == null), (object)(this.Document == null), (object)(ServiceManager.Documents == null), (object)Environment.StackTrace), (Exception)referenceException);
            }
        }

        protected override void AfterWork(bool success)
        {
            base.AfterWork(success);
            // A window is created only after success, when a document exists and does not already
            // have one.
            if (!success || this.Document == null || this.Document.Window != null)
                return;
            ServiceManager.Windows.CreateDocumentWindow((IDocument)this.Document);
        }

        protected override void Dispose(bool disposing)
        {
            // Only a comparison still owned by the wizard is cleared and disposed, so one handed
            // to the document survives.
            if (this.schemaComparison != null)
            {
                this.schemaComparison.Clear();
                ((DatabaseComparison<SchemaComparisonObject>)this.schemaComparison).Dispose();
                this.schemaComparison = (SchemaComparison)null;
            }
            base.Dispose(disposing);
        }

        protected virtual SchemaComparisonWizardMemento CreateMemento()
        {
            SchemaComparisonWizardMemento comparisonWizardMemento = new SchemaComparisonWizardMemento(this.Container);
            comparisonWizardMemento.SourceProvider = this.SchemaComparison.SourceProvider;
            comparisonWizardMemento.TargetProvider = this.SchemaComparison.TargetProvider;
            // The options are cloned so that later edits do not change the snapshot. The providers
            // are kept as references, so Equals sees a provider change only when the provider
            // object is replaced.
            comparisonWizardMemento.Options = (IOptionGroup)((ICloneable)((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Options).Clone();
            comparisonWizardMemento.ObjectTypeFilter = this.SchemaComparison.ObjectTypeFilter;
            // The mapper is captured only when mapping has been done, into a newly resolved
            // mapper. Otherwise the memento's Mapper stays unset.
            if (((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Mapper.MappingDone)
            {
                comparisonWizardMemento.Mapper = (IComparisonObjectMapper)this.Container.Resolve<SchemaComparisonObjectMapper>();
                ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Mapper.CopyTo(comparisonWizardMemento.Mapper);
            }
            return comparisonWizardMemento;
        }

        public virtual void SetMemento(SchemaComparisonWizardMemento memento)
        {
            // Restores the settings from a memento. The mapper is restored only when the current
            // comparison reports mapping done, and this relies on memento.Mapper having been set.
            this.SchemaComparison.SourceProvider = memento.SourceProvider;
            this.SchemaComparison.TargetProvider = memento.TargetProvider;
            this.SchemaComparison.Options = memento.Options;
            this.SchemaComparison.ObjectTypeFilter = memento.ObjectTypeFilter;
            if (((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Mapper.MappingDone)
                memento.Mapper.CopyTo(((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).Mapper);
        }

        private static DatabaseMetadataProvider AsDatabaseProvider(IMetadataProvider provider)
        {
            // Returns the provider only when its type is MSSQLServer and it is a
            // DatabaseMetadataProvider; in every other case it returns null.
            if (provider != null && provider.Type == StorageTypes.MSSQLServer)
                return provider as DatabaseMetadataProvider;
            return (DatabaseMetadataProvider)null;
        }

        protected virtual bool CheckConnectionsValid()
        {
            // Validity is decided entirely by the comparison's own provider check.
            return this.SchemaComparison.IsMetadataProvidersValid;
        }

        public override bool IsPropertySupported(string propertyName)
        {
            // These three names are reported as supported here; any other name is left to the base
            // class.
            if (propertyName == "Database" || propertyName == "SourceDataConnectionSupport" || propertyName == "TargetDataConnectionSupport")
                return true;
            return base.IsPropertySupported(propertyName);
        }

        public override void SetProperty(string propertyName, object value)
        {
            switch (propertyName)
            {
                case "SourceDataConnectionSupport":
                    // Each call creates a new database provider with an empty schema name.
                    // SourceSchema and TargetSchema write to the existing provider, so they must
                    // be set after it.
                    this.SchemaComparison.SourceProvider = (IMetadataProvider)new DatabaseMetadataProvider(string.Empty, (IDataConnectionSupport)value);
                    break;
                case "TargetDataConnectionSupport":
                    this.SchemaComparison.TargetProvider = (IMetadataProvider)new DatabaseMetadataProvider(string.Empty, (IDataConnectionSupport)value);
                    break;
                case "SourceSchema":
                    this.SchemaComparison.SourceProvider.SchemaName = (string)value;
                    break;
                // The comparison is assigned, which is allowed once and records the baseline
                // memento. A status bar provider is then attached, and the defaults hook runs.
                case "Comparison":
                    this.SchemaComparison = (SchemaComparison)value;
                    this.SchemaComparison.StatusBarProvider = new ComparisonStatusBarProvider();
                    this.SetOptionsInitialDefaults();
                    break;
                case "TargetSchema":
                    this.SchemaComparison.TargetProvider.SchemaName = (string)value;
                    break;
                case "Project":
                    // If a target is already present, the project becomes the source; otherwise it
                    // fills the target. So two calls set target first and then source.
                    if (((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).TargetProvider != null)
                    {
                        ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).SourceProvider = (IMetadataProvider)new ProjectMetadataProvider((IDbProject)value);
                        break;
                    }
                    ((DatabaseComparison<SchemaComparisonObject>)this.SchemaComparison).TargetProvider = (IMetadataProvider)new ProjectMetadataProvider((IDbProject)value);
                    break;
                case "Caption":
                    this.Caption = (string)value;
                    break;
                // The page references kept here are read by ButtonsChanged, CompareWithScripts and
                // DoExecuteInternal.
                case "PageComparisonMapping":
                    this.tableMappingPage = (SchemaComparisonTableMappingPage)value;
                    break;
                case "PageSchemaComparisonSourceTarget":
                    this.sourceTargetPage = (SchemaComparisonSourceTargetPage)value;
                    break;
                case "SelectedObject":
                    this.SelectedObject = (SchemaComparisonObject)value;
                    break;
                default:
                    base.SetProperty(propertyName, value);
                    break;
            }
        }

        /// <summary>
        /// Empty in this class; it runs right after a comparison is supplied through SetProperty.
        /// </summary>
        protected virtual void SetOptionsInitialDefaults()
        {
        }
    }
}
