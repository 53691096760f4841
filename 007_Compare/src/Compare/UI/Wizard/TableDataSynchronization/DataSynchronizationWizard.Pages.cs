/*
 * Defines the data synchronization wizard and its additional-scripts, options and output pages.
 * The wizard names its options and output pages by type through OptionsPage and OutputPage. The
 * options page reads and writes the shared option group held by the wizard. It adds an
 * "ExcludeComments" check box, used only when options are not shown in a grid, and on save it asks
 * the wizard to rebuild its sequence if that value changed. Before finishing, the wizard asks the
 * user to confirm when the synchronize type is Schema.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Wizards;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Compare.Wizards
{
	public class DataSynchronizationAdditionalScriptsPage : DatabaseSynchronizationAdditionalScriptsPage<DataComparisonObject>
	{
		public 
        DataSynchronizationAdditionalScriptsPage (IWizard wizard)
		: 
        base (wizard)
        {
        }
	}
	
	public class DataSynchronizationOptionsPage : DatabaseSynchronizationOptionsPage<DataComparisonObject>
	{
		public 
        DataSynchronizationOptionsPage (IWizard wizard)
		: 
        base (wizard)
		{
			InitializeComponent ();
			InitializeResources();
			
			// In grid mode the check box stays hidden, because InitializeComponent sets Visible to
			// false.
			if (!ShowInGrid) {
				AssignDescriptionFromOption (chkExcludeComments, "ExcludeComments");
				chkExcludeComments.Visible = true;
			}
		}
		
		protected IOptionGroup 
        Options
		{
			get {
				return DatabaseSynchronizationWizard.Options;
			}
		}
        
        protected override bool
        ShowDescription
        {
            get {
                return true;
            }
        }
		
		protected override void 
        LoadStateInternal (
        bool reload
        )
		{
			// The check box is filled from the option group before the base page loads its own
			// state.
			chkExcludeComments.Checked = (bool)Options.GetValue ("ExcludeComments");
			base.LoadStateInternal (reload);
		}

		public 
        override void
        SaveState (
        )
		{
			// Checking this before base.SaveState means a missing storage path throws before
			// anything is saved. The path is required only when "SynchronizeViaFiles" is true, and
			// both null and empty count as missing.
			if ((bool)Options.GetValue ("SynchronizeViaFiles") && String.IsNullOrEmpty ((string)Options.GetValue ("FileStoragePath"))) {
				throw new MessageException (CompareSR.DataSynchronizationError_NoStoragePath);
			}

			base.SaveState ();
			
			// In grid mode the check box is never shown, so its value must not overwrite the
			// option.
			if (ShowInGrid)
				return;
			
			// Writing the value and calling ChangeSequence only when it differs avoids rebuilding
			// the wizard sequence on every save.
			if ((bool)Options.GetValue ("ExcludeComments") != chkExcludeComments.Checked) {
				Options.SetValue ("ExcludeComments", chkExcludeComments.Checked);
				DatabaseSynchronizationWizard.ChangeSequence ();
			}
		}

        #region Auto-generated code
		protected CheckEdit 
        chkExcludeComments;

		private void 
        InitializeComponent (
        )
		{
			this.chkExcludeComments = new CheckEdit();
			this.SuspendLayout();
			this.chkExcludeComments.Name = "chkExcludeComments";
			this.chkExcludeComments.TabIndex = 5;
			this.chkExcludeComments.Location = new System.Drawing.Point(15, 100);
			this.chkExcludeComments.Size = new System.Drawing.Size(200, 24);
			this.chkExcludeComments.AutoSize = true;
			// The page starts with the check box hidden, and the constructor shows it only outside
			// grid mode.
			this.chkExcludeComments.Visible = false;
			this.chkExcludeComments.Text = "E&xclude comments";
			this.chkExcludeComments.Properties.AutoWidth = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "DataSynchronizationOptionsPage";
				
			this.pnOptions.Controls.Add(this.chkExcludeComments);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion
        
        private void
        InitializeResources (
        )
        {
            // This replaces the literal text set in InitializeComponent, so this call must run
            // after InitializeComponent.
            chkExcludeComments.Text = CompareRes.DataSynchronizationOptionsPage_chkExcludeComments_Text;
        }
	}

	public class DataSynchronizationOutputPage : DatabaseSynchronizationOutputPage<DataComparisonObject>
	{
		public 
        DataSynchronizationOutputPage (IWizard wizard)
		: 
        base (wizard)
        {
        }

        protected 
        override int VerticalOffset
        {
            get
            {
                return 80;
            }
        }
        
        protected override bool
        ShowSynchronizationDirection
        {
            get
            {
                return true;
            }
        }

        protected override bool 
        CanChangeScriptsFolderStructure 
        {
            get
            { 
                return false;
            }
        }
	}

	public class DataSynchronizationWizard : DatabaseSynchronizationWizard<DataComparisonObject>
	{
        public 
        DataSynchronizationWizard (IIocContainer container)
		: 
        base (container)
        {
            Name = "DataSynchronizationWizard";
            HeaderImageId = 1831;
            MinimalSizeCorrection = new System.Drawing.Point(190, 14);
        }
        
        protected 
        override bool IsWizardValid ()
        {
            var synchronizationOptions = ((DataComparisonOptions)Options).SynchronizationOptions as DatabaseSynchronizationOptionGroup;
            // The "as" cast yields null for any other option group type, which skips the
            // confirmation. Only the Schema synchronize type asks the user.
            if (synchronizationOptions != null && synchronizationOptions.SynchronizeType == SynchronizeType.Schema)
            {
                var message = string.Format(CultureInfo.InvariantCulture, CompareSR.DataSynchronizationWizardConfirmation, GetTargetSchemasToChange());
                // If the user declines, the method returns false before the base validation runs.
                if (!ServiceManager.Messages.AskQuestion(Window, message))
                    return false;
            }
            
            return base.IsWizardValid();
        }

        protected 
        override Type
        OutputPage
        {
            get
            {
                return typeof(DataSynchronizationOutputPage);
            }
        }

        protected 
        override Type
        OptionsPage
        {
            get
            {
                return typeof(DataSynchronizationOptionsPage);
            }
        }

        protected 
        override string
        WizardCaption
        {
            get
            {
                return CompareSR.DataSynchronizationWizardCaption;
            }
        }

        /// <summary>
        /// Builds the text shown in the schema confirmation message: a database name, a space, then
        /// the server name formatted with the direction format string.
        /// </summary>
        protected virtual string GetTargetSchemasToChange()
        {
            System.Text.StringBuilder databaseName = new System.Text.StringBuilder();
            CompareProviderSpecifics providerSpecifics = Container.Resolve<CompareProviderSpecifics>();
            {
                databaseName.Append(providerSpecifics.GetDatabaseName(databaseSynchronization, !SourceToTargetDirection));
                databaseName.Append(" ");
                // The server comes from the target provider when SourceToTargetDirection is true,
                // and from the source provider otherwise.
                databaseName.AppendFormat(CompareSR.SynchorizationDirectionDatabaseServerFormat, providerSpecifics.GetServerName(SourceToTargetDirection ? databaseSynchronization.TargetProvider : databaseSynchronization.SourceProvider));
            }
            return databaseName.ToString();
        }
	}
}
