/*
 * Supplies the options page for a data comparison wizard. It binds the option editor to the
 * options of the wizard controller's current DataComparison. When either side is a backup or a
 * scripts folder, it changes option defaults. It can also export the chosen options, together with
 * the synchronization options, as command-line arguments to a file the user picks.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	public class DataComparisonOptionsPage : DatabaseComparisonOptionsPage
	{
		protected override string ArgsFileName
		{
			get { return "DataCompareArgs.txt"; }
		}

		/// <summary>
		/// Reaches the comparison through the owning wizard, so the page must belong to a
		/// DataComparisonWizard or the cast throws.
		/// </summary>
		protected override object Comparison
		{
			get
			{
				DataComparisonWizard data;
				data = ((DataComparisonWizard)base.Wizard);
				return data.Controller.DataComparison;
			}
		}

		public DataComparisonOptionsPage(IWizard wizard)
			: base(wizard)
		{
			// The save-arguments link is shown only when both the ComparerOptions and
			// DataComparerCommandLine features are available.
			OptionsEditControl.LinkSaveArgumentsVisibility = (ServiceManager.Features.IsAvailable("ComparerOptions") & ServiceManager.Features.IsAvailable("DataComparerCommandLine"));
			// Under SSMS the link is hidden even when both features are available.
			if (ServiceManager.Shell.IdeType == IdeType.SSMS)
			{
				OptionsEditControl.LinkSaveArgumentsVisibility = false;
			}
		}

		protected override void InitializeComparisonOptions()
		{
			DataComparison comparison;
			comparison = ((DataComparisonWizard)base.Wizard).Controller.DataComparison;
			// The editor works on the comparison's own option group, so edits go straight into the
			// comparison.
			base.ComparisonOptions = ((DataComparisonOptions)comparison.Options).ComparisonOptions;
			// If either source or target is a backup or a scripts folder, view comparison is
			// switched off.
			if (comparison.SourceProvider.Type == StorageTypes.Backup || comparison.TargetProvider.Type == StorageTypes.Backup || comparison.SourceProvider.Type == StorageTypes.ScriptsFolder || comparison.TargetProvider.Type == StorageTypes.ScriptsFolder)
			{
				ComparisonOptions.SetValue("CompareViews", false);
				// The CLR-as-binary option is set only when the current option set supports it.
				if (ComparisonOptions.IsOptionSupported("CompareClrTypesAsBinary"))
				{
					ComparisonOptions.SetValue("CompareClrTypesAsBinary", true);
				}
			}
			OptionsEditControl.ShowDescription = true;
		}

		protected override void optionsEditControl_SaveArgumentsToFile(object sender, EventArgs e)
		{
			IOptionGroup syncOptions;
			// Cancelling the dialog exports nothing.
			if (SaveDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			DataComparisonWizard wizard;
			wizard = ((DataComparisonWizard)base.Wizard);
			CompareCommandLineProvider provider;
			provider = (((CompareCommandLineProvider)ServiceManager.GetService<ICommandLineService>().GetCommandLineProvider("datacompare")));
			DataComparison comparison;
			comparison = wizard.Controller.DataComparison;
			syncOptions = ((DataComparisonOptions)comparison.Options).SynchronizationOptions;
			// Exports the option group as edited on this page, plus the comparison's
			// synchronization options, to the chosen file.
			provider.ExportArguments(ComparisonType.Data, SaveDialog.FileName, OptionsEditControl.OptionGroup, syncOptions, comparison);
		}
	}
}
