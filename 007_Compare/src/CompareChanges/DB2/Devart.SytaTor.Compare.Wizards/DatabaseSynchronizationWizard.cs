using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Common.Utils;
using Devart.SytaTor.Compare.Cache;
using Tracer = Devart.Shell.Common.Tracer;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
    /// DatabaseSynchronizationWizard - abstract database synchronization wizard.
    /// </summary>
	public abstract class DatabaseSynchronizationWizard<TComparisonObject> : SytaTorWizard where TComparisonObject : class, IComparisonObject
	{
        protected DatabaseSynchronization<TComparisonObject> databaseSynchronization;
        private bool fromSavedDocument;
        private string savedDocumentFilePath;
        private string defaultFilePath;
        private IOptionGroup oldOptions;
        private bool optionsChanged;
        private bool? _isEscOrCross;
        private bool hasSelectedItem;

        /// <summary>
        /// Gets or sets a value indicating whether the synchronization file name is validated.
        /// </summary>
        public bool CheckFileName
        {
            get { return _checkFileName; }
            set { _checkFileName = value; }
        }

		/// <summary>
		/// Returns the wizard caption.
		/// </summary>
		protected abstract string WizardCaption { get; }
	    private bool _checkFileName = true;

        /// <summary>
        /// Initializes a new instance of the wizard.
        /// </summary>
        /// <param name="container">The <see cref="Devart.Shell.IIocContainer"/> that represents the IOC container.</param>
        protected DatabaseSynchronizationWizard(IIocContainer container)
			: base(container)
		{
			Tracer.WriteInfoLine("SynchronizationWizard: Create.");
            this.actionText = CompareSR.DatabaseSynchronizationWizardActionText;
			Caption = WizardCaption;
        }

        /// <summary>
        /// Gets the closing flag passed to the last abort of the wizard, or null if the wizard was not aborted.
        /// </summary>
        protected bool? IsEscOrCross
        {
            get { return this._isEscOrCross; }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:Devart.SytaTor.Compare.Wizards.DatabaseSynchronizationWizard`1"/> and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.databaseSynchronization.Progress -= this.OnSynchronizationProgress;

            base.Dispose(disposing);
        }

		/// <summary>
		/// Get the wizard option group.
		/// </summary>
		public IOptionGroup Options
		{
            get { return this.DatabaseSynchronization.Options; }
		}

        /// <summary>
        /// Gets database synchronization object.
        /// </summary>
		public DatabaseSynchronization<TComparisonObject> DatabaseSynchronization
		{
            get { return this.databaseSynchronization; }
		}

        /// <summary>
        /// Returns metadata provider for the source database.
        /// </summary>
        public IMetadataProvider SourceProvider
        {
            get 
            {
                return this.databaseSynchronization.SourceProvider;
            }
        }

        /// <summary>
        /// Returns metadata provider for the target database.
        /// </summary>
        public IMetadataProvider TargetProvider
        {
            get
            {
                return this.databaseSynchronization.TargetProvider;
            }
        }

        /// <summary>
        /// Gets value that indicates if synchronizer compares and modifies source database.
        /// </summary>
        public bool SourceToTargetDirection
        {
            get 
            {
                return this.databaseSynchronization.SourceToTargetDirection;
            }
        }

		/// <summary>
		/// Gets the base options context for work with UIOptionForm
		/// </summary>
		public object OptionsContext
		{
			get { return this.databaseSynchronization; }
		}

        /// <summary>
        /// Returns synchronization file name.
        /// </summary>
        /// <param name="appendTimestamp">appendTimestamp</param>
        /// <returns>A string that contains source file name.</returns>
        public string GetSynchronizationFileName(bool appendTimestamp)
        {
            return this.databaseSynchronization.GetSynchronizationFileName(appendTimestamp);
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to move to one of the wizard pages
        /// </summary>
        protected override bool AllowNavigation
        {
            get
            {
                return NavigationPanelEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this wizard displays navigation panel.
        /// </summary>
        public override bool IsNavigationSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets synchronization model. 
        /// </summary>
        public IList<IComparisonObject> ComparisonObjects
        {
            get
            {
                return this.databaseSynchronization.ComparisonObjects;
            }
        }

        /// <summary>
        /// Gets a value that identifies if the window is resizable.
        /// </summary>
        public override bool Sizable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether synchronization database script file is loaded from saved document.
        /// </summary>
        public bool FromSavedDocument
        {
            get { return fromSavedDocument; }
            set { fromSavedDocument = value; }
        }

        /// <summary>
        /// Gets or sets synchronization script file path.
        /// </summary>
        public string SavedDocumentFilePath
        {
            get { return this.savedDocumentFilePath; }
            set { this.savedDocumentFilePath = value; }
        }

        /// <summary>
        /// Gets or sets the default path for synchronization database script file.
        /// </summary>
        public string DefaultFilePath
        {
            get { return this.defaultFilePath; }
            set { this.defaultFilePath = value; }
        }

        /// <summary>
        /// Gets value that indicates whether any comparison object is included in the script.
        /// </summary>
        public bool HasSelectedItem
        {
            get { return this.hasSelectedItem; }
            private set { this.hasSelectedItem = value; }
        }

        /// <summary>
        /// Get flag option Changed
        /// </summary>
        public virtual bool IsOptionsChanged
        {
            get { return this.optionsChanged; }
        }

        /// <summary>
		/// Returns the type of the synchronization output page. It should be inherited by the appropriate wizards.
		/// </summary>
		protected virtual Type OutputPage
		{
            get
            {
                return typeof(DatabaseSynchronizationOutputPage<TComparisonObject>);
            }
		}

        /// <summary>
        /// Gets options page type.
        /// </summary>
        protected virtual Type OptionsPage
        {
            get
            {
                return typeof(DatabaseSynchronizationOptionsPage<TComparisonObject>);
            }
        }

        internal void UpdateNavigationPanel()
        {
            NavigationPanelEnabled = ShowNavigationPanel();
        }

        /// <summary>
        /// Sets database synchronization object
        /// </summary>
        /// <param name="synchronization">New database synchronization object.</param>
        public virtual void SetDatabaseSynchronization(DatabaseSynchronization<TComparisonObject> synchronization)
        {
            if (this.databaseSynchronization != null)
                this.databaseSynchronization.Progress -= this.OnSynchronizationProgress;

            this.databaseSynchronization = synchronization;
            OnOptionsSet();
            HasSelectedItem = GetHasSelectedItem();

            this.databaseSynchronization.Progress += OnSynchronizationProgress;
        }

        /// <summary>
        /// Returns a value indicating whether navigation panel is shown. By default it is shown when any item is selected.
        /// </summary>
        /// <returns>True if navigation panel is shown.</returns>
        protected virtual bool ShowNavigationPanel()
        {
            return HasSelectedItem;
        }

		/// <summary>
		/// Registers various wizard pages. It should be overridden by inherited wizards (data and database synchronization).
		/// </summary>
		protected override void RegisterPages()
		{
            RegisterPage(this.OutputPage, "PageDatabaseSynchronizationOutput",
                GlossaryRes.Output, CompareSR.DataSynchronizationOutputPage_Description, DbHelpKeywords.DataSynchronizationOutputPage);
            RegisterPage(this.OptionsPage, "PageDatabaseSynchronizationOptions",
                GlossaryRes.Options, CompareSR.DataSynchronizationOptionsPage_Description, DbHelpKeywords.DataSynchronizationOptionsPage);
            RegisterPage(typeof(DataSynchronizationAdditionalScriptsPage), "PageDatabaseSynchronizationAdditionalScripts",
                CompareSR.DatabaseSynchronizationAdditionalScriptsPage_Caption, CompareSR.DatabaseSynchronizationAdditionalScriptsPage_Description, DbHelpKeywords.DataSynchronizationAdditionalScriptsPage);
            RegisterPage(typeof(DatabaseSynchronizationSummaryPage<TComparisonObject>), "PageDatabaseSynchronizationSummary",
                CompareSR.DataSynchronizationSummaryPage_Caption, CompareSR.DataSynchronizationSummaryPage_Description, DbHelpKeywords.DataSynchronizationSummaryPage);
		}

        /// <summary>
        /// Validates the currently active wizard page.
        /// </summary>
        /// <param name="pageId">Page for checking.</param>
        /// <returns>True if page is valid.</returns>
        protected override bool IsPageValid(string pageId)
        {
            if (ImmediateExecution)
                return false;

            switch (pageId)
            {
                case "PageDatabaseSynchronizationOptions":
                    if (SytaTorUtils.GetOptionValue(this.Options, "BackupDatabase", false) == true)
                    {
                        string backupFolder = SytaTorUtils.GetOptionValue(this.Options, "BackupPathName", (string)null);

                        if (string.IsNullOrEmpty(backupFolder))
                        {
                            ServiceManager.Messages.ShowWarning(null, CompareSR.BackupDirectoryEmpty);
                            return false;
                        }
                        else if (!this.CheckFolderOrFileName(backupFolder, CompareSR.BackupFolderInvalid + " " + ErrorsRes.InvalidFolderName))
                            return false;
                    }

                    return true;

                case "PageDatabaseSynchronizationOutput":

                    switch ((SynchronizeType) this.Options.GetValue("SynchronizeType"))
                    {
                        case SynchronizeType.DoNotSynchronize:
                        case SynchronizeType.Synchronize:
                            return true;

                        case SynchronizeType.GenerateSynchronizationScript:

                            if (this.CheckFileName == false)
                                return true;

                            string fileName = this.Options.GetValue("SynchronizationFileName").ToString();

                            if (string.IsNullOrEmpty(fileName))
                            {
                                ServiceManager.Messages.ShowWarning(null, ErrorsRes.FileNameIsEmpty);
                                return false;
                            }
                            else
                                return this.CheckFolderOrFileName(fileName, DbErrorsRes.FolderOrFileNameHasInvalidCharacters);
                    }

                    break;
            }

            return base.IsPageValid(pageId);
        }

        /// <summary>
        /// This method should be called when user already sets database synchronization object.
        /// </summary>
        protected virtual void OnOptionsSet()
        {
            this.oldOptions = (IOptionGroup)((ICloneable)this.databaseSynchronization.Options).Clone();
            this.optionsChanged = false;
        }

        /// <summary>
        /// Checks whether the page can be shown.
        /// </summary>
        /// <param name="forward">Direction to move.</param>
        /// <param name="currentPageId">Current page id.</param>
        /// <param name="candidateId">Candidate id.</param>
        protected override bool CanShowPage(bool forward, string currentPageId, string candidateId)
        {
            if (ImmediateExecution)
                return false;

            return forward || base.CanShowPage(forward, currentPageId, candidateId);
        }

        /// <summary>
        /// Must return a UI step constant based on page id.
        /// </summary>
        /// <param name="pageId">Page for checking.</param>
        protected override UISequenceSteps GetUISequenceStep(string pageId)
        {
            if (ImmediateExecution)
                return UISequenceSteps.ExecutionScreen;

            switch (pageId)
            {
                case "PageDatabaseSynchronizationSummary":
                    
                    return UISequenceSteps.ExecutionScreen | UISequenceSteps.SummaryScreen;
            }

            return base.GetUISequenceStep(pageId);
        }

        /// <summary>
        /// Determines whether the current options differ from the options saved when the synchronization object was set.
        /// </summary>
        protected virtual bool OptionsChanged()
        {
            ComparisonOptionsContainer oldDatabaseOptions = (ComparisonOptionsContainer) this.oldOptions;
            OptionGroupInfo oldInfoComparasment = OptionGroupInfo.FromType(oldDatabaseOptions.ComparisonOptions.GetType());
            OptionGroupInfo oldInfoSynchronization = OptionGroupInfo.FromType(oldDatabaseOptions.SynchronizationOptions.GetType());
            List<OptionInfo> oldOptions = new List<OptionInfo>();
            oldOptions.AddRange(oldInfoComparasment.Options);
            oldOptions.AddRange(oldInfoSynchronization.Options);

            foreach (OptionInfo optioninfo in oldOptions)
            {
                if (this.oldOptions.IsOptionSupported(optioninfo.MemberInfo.Name) &&
                    optioninfo.MemberInfo.Name != "SynchronizationEditorFileName")
                {
                    if (optioninfo.MemberInfo.Name == "SynchronizationFileName" &&
                        (SynchronizeType) this.oldOptions.GetValue("SynchronizeType") == SynchronizeType.Synchronize)
                        continue;

					if (optioninfo.MemberInfo.Name == "BackupPathName" && 
						SytaTorUtils.GetOptionValue(this.oldOptions, "BackupDatabase", true) == false &&
                        SytaTorUtils.GetOptionValue(this.databaseSynchronization.Options, "BackupDatabase", true) == false)
                        continue;

                    object valueOld = this.oldOptions.GetValue(optioninfo.MemberInfo.Name);
                    object valueNew = this.databaseSynchronization.Options.GetValue(optioninfo.MemberInfo.Name);

                    if (valueOld == null ^ valueNew == null)
                        return true;

                    if (valueOld != null && (!valueOld.Equals(valueNew)))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Execute some code. 
        /// </summary>
        protected override void DoExecuteInternal()
        {
            Tracer.WriteInfoLine("SynchronizationWizard: Execute.");
        }

        /// <summary>
        /// Abort wizard work.
        /// </summary>
        protected override void Abort(bool closing)
        {
            this._isEscOrCross = closing;
            CurrentPage.SaveState();
            base.Abort(closing);
        }

        /// <summary>
        /// In this method derived wizards should create specific wizard form.
        /// </summary>
        /// <returns>Created wizard form.</returns>
        protected override WizardForm CreateWizardForm()
        {
            return new WizardFormForData();
        }

        /// <summary>
        /// Performs some work after execution of the synchronization.
        /// </summary>
        /// <param name="success">True if the work completed successfully.</param>
        protected override void AfterWork(bool success)
        {
            base.AfterWork(success);

            if (!(this.IsEscOrCross.HasValue && this.IsEscOrCross.Value))
                this.optionsChanged = OptionsChanged();
            else
                this.databaseSynchronization.Options = this.oldOptions;

            this._isEscOrCross = null;

            Tracer.WriteInfoLine("SynchronizationWizard: AfterWork.");
        }

        protected override string GetButtonText(WizardButtons wizardButton)
        {
            if (wizardButton == WizardButtons.Cancel)
                return SytaTor.CompareSR.SynchorizationWizardCancelButtonText;

            return base.GetButtonText(wizardButton);
        }

        private bool GetHasSelectedItem()
        {
            if (databaseSynchronization.ComparisonObjects == null)
                return false;

            foreach (IComparisonObject item in databaseSynchronization.ComparisonObjects)
            {
                if (item.IncludeInScript && item.IncludeInComparison)
                    return true;
            }

            return false;
        }

        private bool CheckFolderOrFileName(string folderOrFileName, string message)
        {
            if (FileUtils.IsFileOrFolderPathValid(folderOrFileName) == false)
            {
                ServiceManager.Messages.ShowWarning(this.Window, string.Format(message, FileUtils.GetInvalidCharsString(false)));
                return false;
            }

            return true;
        }

        private void OnSynchronizationProgress(object sender, ProgressEventArgs e)
        {
            this.OnProgress(new WizardProgressEventArgs((int)e.Progress, e.Data != null ? e.Data.ToString() : string.Empty));
        }

        internal class WizardFormForData : SytaTorWizardForm
        {
            public WizardFormForData()
            {
                CancelButton = null;
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                if (keyData == Keys.Escape)
                {
                    this.wizard.Close();
                    return true;
                }

                return base.ProcessDialogKey(keyData);
            }
        }
    }
}
