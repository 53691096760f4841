/*
 * Adapts the generic synchronization progress presenter to schema synchronizations. The
 * constructor forwards the synchronize type and the synchronization object to the base class, then
 * sets the help keyword.
 */
namespace Devart.SytaTor.Compare {
	using System.Data.Common;
	using System.Windows.Forms;
	using Devart.SytaTor.Compare.Wizards;
	using Devart.SytaTor.Compare;
	using Devart.SytaTor.SynchronizationProgress;
	using Devart.Shell.Common.AsyncOperation;
	using Devart.SytaTor;
	using Devart.SytaTor.Utils;
	using Devart.Shell.Common;
	using Devart.SytaTor.Interfaces;
	using Devart.Shell.UI;
	using Devart.Shell;

	internal class SchemaSynchronizationProgressViewPresenter : SynchronizationProgressViewPresenter<SchemaSynchronization, SchemaComparisonObject>
	{
		public SchemaSynchronizationProgressViewPresenter(SynchronizeType synchronizeType, SchemaSynchronization schemaSynchronization) : base(synchronizeType, schemaSynchronization)
		{
			// This is the same help keyword that the schema comparison progress presenter uses.
			base.ProgressHelpKeyword = DbHelpKeywords.SchemaComparisonProgress;
		}
	}
}
