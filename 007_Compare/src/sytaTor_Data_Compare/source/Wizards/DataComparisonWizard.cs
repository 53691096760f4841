/*
 * Provides the base wizard for a new data comparison. It offers three pages (connections, options
 * and mapping) and hands most decisions to a DataComparisonWizardController resolved from the
 * container. The controller gets the first chance at property changes, decides whether an abort
 * goes ahead, adds its own validity checks and performs the execution. After a successful run, the
 * wizard opens a document window for the controller's result if none exists yet.
 */
using System;
using System.Drawing;
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Compare.Wizards
{
	public abstract class DataComparisonWizard : SytaTorWizard, IDataComparisonWizard, IWizard, IDisposable, IPropertyProvider
	{
		public DataComparisonWizardController Controller { get; private set; }
		public DataComparisonObject SelectedObject { get; set; }

		/// <summary>
		/// Returns null unless a derived wizard overrides it.
		/// </summary>
		public virtual CompareCommandLineProvider CommandLineProvider
		{
			get { return null; }
		}

		public override bool IsNavigationSupported
		{
			get { return true; }
		}

		public override bool Sizable
		{
			get { return true; }
		}

		protected DataComparisonWizard(IIocContainer container)
			: base(container)
		{
			Tracer.WriteInfoLine("DataComparisonWizard: Create.");
			// The controller is resolved and bound to this wizard before any other setup, because
			// the methods below all go through it.
			Controller = container.Resolve<DataComparisonWizardController>();
			Controller.Initialize(this, ServiceManager.Messages);
			Caption = CompareSR.NewDataComparison;
			actionText = CompareSR.Comparison_StartText;
			Name = "DataComparisonWizard";
			HeaderImageId = 1831;
			MinimalSizeCorrection = new Point(190, 14);
		}

		public override void SetProperty(string propertyName, object value)
		{
			Tracer.WriteInfoLine("DataComparisonWizard: Set property '{0}' = {1}.", new object[2] { propertyName, value });
			// Properties the controller accepts stop here; only the rest fall through to the
			// wizard's own handling.
			if (Controller.SetProperty(propertyName, value))
			{
				return;
			}
			if (propertyName == "SelectedObject")
			{
				SelectedObject = (DataComparisonObject)value;
			}
			else if (propertyName == "Caption")
			{
				base.Caption = (string)value;
			}
			else
			{
				base.SetProperty(propertyName, value);
			}
		}

		public override void Abort()
		{
			Tracer.WriteInfoLine("DataComparisonWizard: Abort.");
			// Abort proceeds only when the controller says it is required.
			if (Controller.AbortIsRequired())
			{
				base.Abort();
			}
		}

		/// <summary>
		/// Prefers the providers for the destinations currently picked on the connections page. If
		/// that page is not available, it uses the providers of the existing comparison. If neither
		/// exists, both providers stay null when passed to the controller.
		/// </summary>
		public override void SaveAsCommandLine()
		{
			DataComparisonConnectionsPage connectionsPage;
			connectionsPage = ((DataComparisonConnectionsPage)base.GetPage("PageDataComparisonConnections"));
			IMetadataProvider sourceProvider = null;
			IMetadataProvider targetProvider = null;
			if (connectionsPage != null)
			{
				IDestination dataComparisonSource;
				IDestination dataComparisonTarget;
				dataComparisonSource = connectionsPage.SourceTargetControl.SourceDestination;
				dataComparisonTarget = connectionsPage.SourceTargetControl.TargetDestination;
				sourceProvider = connectionsPage.GetProvider(dataComparisonSource);
				targetProvider = connectionsPage.GetProvider(dataComparisonTarget);
			}
			else
			{
				DataComparison comparer;
				comparer = Controller.DataComparison;
				if (comparer != null)
				{
					sourceProvider = comparer.SourceProvider;
					targetProvider = comparer.TargetProvider;
				}
			}
			Controller.SaveAsCommandLine(sourceProvider, targetProvider);
		}

		protected override bool CanShowPage(bool forward, string currentPageId, string candidateId)
		{
			// In immediate execution no page is shown at all.
			if (base.ImmediateExecution)
			{
				return false;
			}
			// If an object was preselected and no page is shown yet, the wizard opens straight on
			// the mapping page, and no other page qualifies as the first page.
			if (SelectedObject != null && base.CurrentPage == null)
			{
				return candidateId == "PageComparisonMapping";
			}
			// Only the three pages registered in RegisterPages can be shown.
			switch (candidateId)
			{
			case "PageDataComparisonConnections":
				return true;
			case "PageComparisonMapping":
				return true;
			case "PageDataComparisonOptions":
				return true;
			default:
				return false;
			}
		}

		protected override string GetButtonHint(WizardButtons wizardButton)
		{
			if (wizardButton == WizardButtons.SaveArguments)
			{
				return CompareSR.SaveArgumentsHint;
			}
			return null;
		}

		protected override string GetButtonText(WizardButtons wizardButton)
		{
			if (wizardButton == WizardButtons.SaveArguments)
			{
				return CompareSR.SaveArguments;
			}
			return null;
		}

		protected override void RegisterPages()
		{
			RegisterPage(typeof(DataComparisonConnectionsPage), "PageDataComparisonConnections", CompareSR.ComparisonSourceTargetPageCaption, CompareSR.ComparisonSourceTargetPageDescription, DbHelpKeywords.DataComparisonConnectionsPage);
			RegisterPage(typeof(DataComparisonOptionsPage), "PageDataComparisonOptions", CompareSR.DataComparisonOptionsPage_Caption, CompareSR.DataComparisonOptionsPage_Description, DbHelpKeywords.DataComparisonOptionsPage);
			RegisterPage(typeof(DataComparisonMappingPage), "PageComparisonMapping", CompareSR.DataComparisonMappingPage_Caption, CompareSR.DataComparisonMappingPage_Description, DbHelpKeywords.DataComparisonMappingPage);
		}

		protected override UISequenceSteps GetUISequenceStep(string pageId)
		{
			if (base.ImmediateExecution)
			{
				return UISequenceSteps.Disabled;
			}
			// The mapping page is marked as an additional visual step; all other pages use the
			// base sequence.
			if (pageId == "PageComparisonMapping")
			{
				return UISequenceSteps.AdditionalVisual;
			}
			return base.GetUISequenceStep(pageId);
		}

		protected override bool IsWizardValid()
		{
			// Both the base checks and the controller's checks must pass, and the controller is
			// asked only when the base checks pass.
			return base.IsWizardValid() && Controller.IsWizardValid();
		}

		protected override bool IsPageValid(string pageId)
		{
			if (!base.IsPageValid(pageId))
			{
				return false;
			}
			return Controller.IsPageValid(pageId);
		}

		protected override bool PreExecute()
		{
			return true;
		}

		protected override void DoExecuteInternal()
		{
			Tracer.WriteInfoLine("DataComparisonWizard: Execute.");
			Controller.Execute();
		}

		protected override void AfterWork(bool success)
		{
			base.AfterWork(success);
			// A window is created only after success, and only when the controller has a document
			// that has no window yet, so repeated runs do not open duplicate windows.
			if (success && Controller != null && Controller.Document != null && Controller.Document.Window == null)
			{
				ServiceManager.Windows.CreateDocumentWindow((IDocument)Controller.Document);
			}
		}
	}
}
