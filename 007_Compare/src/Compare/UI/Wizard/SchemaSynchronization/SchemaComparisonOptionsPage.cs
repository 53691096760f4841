/*
 * Provides the schema comparison options page of the wizard. It takes its options from the
 * wizard's schema comparison. When the user saves arguments, it writes command-line arguments to a
 * file through the "schemacompare" command-line provider. The save-arguments link is shown only
 * when both features checked in the constructor are available and the IDE type is not Vsix.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SchemaComparisonOptionsPage : DatabaseComparisonOptionsPage
	{
		public 
        SchemaComparisonOptionsPage (IWizard wizard)
		: 
        base (wizard)
		{
			var hasComparerOptions = ServiceManager.Features.IsAvailable ("ComparerOptions");
			// The link needs both features, so if either is missing the link stays hidden.
			OptionsEditControl.LinkSaveArgumentsVisibility = ServiceManager.Features.IsAvailable ("SchemaComparerCmd") && hasComparerOptions;

			// Under Vsix this overrides the feature check, so the link stays hidden even when both
			// features are available.
			if (ServiceManager.Shell.IdeType == IdeType.Vsix)
			{
				OptionsEditControl.LinkSaveArgumentsVisibility = false;
			}
		}
        
        protected
        virtual bool
        ShowDescriptions
        {
            get
            {
                return false;
            }
        }

		protected 
        override string
        ArgsFileName
		{
			get {
				return "SchemaCompareArgs.txt";
			}
		}

		protected 
        override object
        Comparison
		{
			get {
				return ((SchemaComparisonWizard)Wizard).SchemaComparison;
			}
		}
		
		protected 
        override void
        InitializeComparisonOptions()
		{
			var comparison = ((SchemaComparisonWizard)Wizard).SchemaComparison;
			// This requires the comparison's Options to be a ComparisonOptionsContainer; any other
			// type makes the cast throw.
			ComparisonOptions = ((ComparisonOptionsContainer)comparison.Options).ComparisonOptions;
            OptionsEditControl.ShowDescription = ShowDescriptions;
		}

		protected 
        override void
        optionsEditControl_SaveArgumentsToFile (
        object
        sender,
        EventArgs e
        )
		{
			// A cancelled dialog exports nothing.
			if (SaveDialog.ShowDialog () == DialogResult.OK) {
				var wizard = (SchemaComparisonWizard)Wizard;
                // The provider returned for "schemacompare" is cast to CompareCommandLineProvider,
                // so it must be of that type for export to work.
                var provider = (CompareCommandLineProvider) ServiceManager.GetService<ICommandLineService>().GetCommandLineProvider("schemacompare");
				var comparison = wizard.SchemaComparison;
				provider.ExportArguments(
                    ComparisonType.SchemaComparison,
                    SaveDialog.FileName,
                    OptionsEditControl.OptionGroup,
                    wizard.GetSynchronizationOptions(),
                    comparison);
			}
		}
	}
}
