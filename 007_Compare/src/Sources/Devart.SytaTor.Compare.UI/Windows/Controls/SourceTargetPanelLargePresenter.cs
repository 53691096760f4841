/*
 * Copies the database and server names, categories, icons and sync direction of a comparison or
 * synchronization onto a large source/target panel. Both public Initialize overloads set the
 * database names through the provider specifics, passing true for the source and false for the
 * target. They then share one private overload that fills every other field from the two metadata
 * providers and the direction flag.
 */
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Fills the large source and target panel.
	/// </summary>
	public class SourceTargetPanelLargePresenter
	{
		private SourceTargetPanelLarge _panel;

		public SourceTargetPanelLargePresenter(SourceTargetPanelLarge panel)
		{
			// Each Initialize call writes into this panel; the presenter keeps no other state.
			_panel = panel;
		}

		public void Initialize(IStorageComparison comparison, CompareProviderSpecifics specifics)
		{
			_panel.SourceDatabase = specifics.GetDatabaseName(comparison, true);
			_panel.TargetDatabase = specifics.GetDatabaseName(comparison, false);
			Initialize(comparison.SourceProvider, comparison.TargetProvider, comparison.SourceToTargetDirection, specifics);
		}

		public void Initialize(IStorageSynchronization synchronization, CompareProviderSpecifics specifics)
		{
			_panel.SourceDatabase = specifics.GetDatabaseName(synchronization, true);
			_panel.TargetDatabase = specifics.GetDatabaseName(synchronization, false); 
			Initialize(synchronization.SourceProvider, synchronization.TargetProvider, synchronization.SourceToTargetDirection, specifics);
		}

		/// <summary>
		/// Fields are set pairwise for source and target, so every call overwrites all values shown
		/// by the panel and no stale values survive a second call.
		/// </summary>
		private void Initialize(IMetadataProvider source, IMetadataProvider target, bool sourceToTargetDirection, CompareProviderSpecifics specifics)
		{
			_panel.SourceServer = specifics.GetServerName(source);
			_panel.TargetServer = specifics.GetServerName(target);
			// Scripts-folder providers get path ellipsis trimming for the server text; every other
			// storage type keeps default trimming.
			_panel.SourceServerTrimming = source.Type == Devart.SytaTor.StorageTypes.ScriptsFolder ? 
				DevExpress.Utils.Trimming.EllipsisPath : DevExpress.Utils.Trimming.Default;
			_panel.TargetServerTrimming = target.Type == Devart.SytaTor.StorageTypes.ScriptsFolder ? 
				DevExpress.Utils.Trimming.EllipsisPath : DevExpress.Utils.Trimming.Default;
			_panel.SourceCategory = specifics.GetProviderCategory(source);
			_panel.TargetCategory = specifics.GetProviderCategory(target);
			_panel.SourceImageIndex = UiUtils.GetLargeStorageTypesImageIndex(source.Type, sourceToTargetDirection);
			// The target image index is looked up with the direction flag negated.
			_panel.TargetImageIndex = UiUtils.GetLargeStorageTypesImageIndex(target.Type, !sourceToTargetDirection);
			_panel.SynchronizationDirection = sourceToTargetDirection;
		}
	}
}
