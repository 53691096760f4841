/*
 * Adapts the generic comparison progress presenter to schema comparisons, setting its help keyword
 * and supplying a status text and column caption. The base class receives the operation type and
 * comparison through the constructor.
 */
namespace Devart.SytaTor.Compare {
	using System;
	using Devart.SytaTor.Compare.Wizards;
	using Devart.SytaTor.Compare;
	using Devart.SytaTor.SynchronizationProgress;
	using Devart.Shell;
	using Devart.SytaTor;
	using Devart.SytaTor.Utils;
	using Devart.Shell.Common.AsyncOperation;

	internal class SchemaComparisonProgressViewPresenter : ComparisonProgressViewPresenter<SchemaComparison, SchemaComparisonObject>
	{
		public SchemaComparisonProgressViewPresenter(ComparisonOperationType operationType, SchemaComparison comparison) : base(operationType, comparison)
		{
			base.ProgressHelpKeyword = DbHelpKeywords.SchemaComparisonProgress;
		}

		protected override string ComparisonProgressStatus
		{
			get
			{
			    // Recomputed on every read from the comparison's current progress, turning its
			    // analysis type into localized text instead of caching it.
			    return base.Comparison.ComparisonProgress.AnalyzeType.ToLocalizedString();
			}
		}

		protected override string ProgressColumnCaption
		{
			get
			{
				return ClassesRes.ObjectType;
			}
		}
	}
}
