/*
 * Drives a wizard summary page from a database synchronization and a SummaryViewModel. Warnings
 * are built synchronously. The action plan is built on a background thread that
 * StartBuildActionPlan starts and StopBuildActionPlan cancels. Both paths run the synchronization
 * with the view model's options and then put the synchronization's own options back.
 */
using System;

using System.Collections.Generic;
using System.Threading;
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Environment;
using Devart.Shell;
using Devart.Shell.Common;
using DevExpress.XtraEditors.Controls;

namespace Devart.SytaTor.Compare.Wizards {
	public class SummaryPagePresenter<TComparisonObject> where TComparisonObject : class, IComparisonObject {
		private TypesCompatibility typesCompatibility;

		public SummaryPagePresenter(IIocContainer container, DatabaseSynchronization<TComparisonObject> databaseSynchronization, SummaryViewModel viewModel) {
			Guard.ArgumentNotNull(container, "container");
			Guard.ArgumentNotNull(databaseSynchronization, "dataSynchronization");
			Guard.ArgumentNotNull(viewModel, "viewModel");

			this.Container = container;
			this.DatabaseSynchronization = databaseSynchronization;
			this.ViewModel = viewModel;
		}


		public IIocContainer Container {
			get;
			private set;
		}


		public SummaryViewModel ViewModel {
			get;
			private set;
		}


		public DatabaseSynchronization<TComparisonObject> DatabaseSynchronization {
			get;
			private set;
		}


		/// <summary>
		/// Resolved from the container on first access and cached after that.
		/// </summary>
		public TypesCompatibility TypesCompatibility {
			get {
				if (typesCompatibility == null)
					typesCompatibility = Container.Resolve<TypesCompatibility>();

				return typesCompatibility;
			}
		}


		/// <summary>
		/// The options reference is swapped in for the call and restored in finally, even when
		/// GetWarningList throws.
		/// </summary>
		public void BuildWarnings() {

			IOptionGroup oldOptions = DatabaseSynchronization.Options;
			DatabaseSynchronization.Options = ViewModel.Options;

			try {
				this.ViewModel.WarningsList = this.DatabaseSynchronization.GetWarningList(TypesCompatibility);
			}
			finally {
				DatabaseSynchronization.Options = oldOptions;
			}
		}


		private class RefreshData {
			public ImageComboBoxItemCollection imageItems;
			public EventHandler refreshDone;
		}


		/// <summary>
		/// The action plan is cleared first so the new thread fills it from empty; the caller
		/// receives the started thread.
		/// </summary>
		public Thread StartBuildActionPlan(ImageComboBoxItemCollection imageItems, EventHandler refreshDone) {
			ViewModel.ActionPlan.Clear();
			RefreshData data = new RefreshData();

			data.imageItems = imageItems;
			data.refreshDone = refreshDone;

			buildActionPlanThread = new Thread(BuildActionPlanProc);
			buildActionPlanThread.Start(data);

			return buildActionPlanThread;
		}
		private Thread buildActionPlanThread;


		/// <summary>
		/// Does nothing when no build is running. Otherwise it requests cancellation and polls
		/// every 5 ms until the thread has ended.
		/// </summary>
		public void StopBuildActionPlan() {
			Thread thread = buildActionPlanThread;
			if (thread != null && thread.IsAlive) {
				DatabaseSynchronization.Cancel();

				while (thread.IsAlive) {
					Thread.Sleep(5);
				}

				buildActionPlanThread = null;
			}
		}


		void BuildActionPlanProc(object state) {
			RefreshData data = (RefreshData)state;

			BuildActionPlanProcInternal(data.refreshDone);
			// Clears the field so a later StopBuildActionPlan sees no running build.
			buildActionPlanThread = null;
		}


		/// <summary>
		/// Option values are copied into the existing options object, and a clone copies them back
		/// afterward. The error provider is detached for the run and restored in the inner finally.
		/// Exceptions are passed to ServiceManager.HandleException instead of escaping the worker
		/// thread.
		/// </summary>
		void BuildActionPlanProcInternal(EventHandler refreshDone) {
			try {
				IErrorProvider savedProvider = DatabaseSynchronization.ErrorProvider;
				DatabaseSynchronization.ErrorProvider = null;

				IOptionGroup savedOptions = (IOptionGroup)DatabaseSynchronization.Options.Clone();
				ViewModel.Options.CopyTo(DatabaseSynchronization.Options);
				DatabaseSynchronization.InitializeSyncPlan(ViewModel.ActionPlan);

				try {
					this.DatabaseSynchronization.Start(true);
				}
				finally {
					savedOptions.CopyTo(DatabaseSynchronization.Options);
					DatabaseSynchronization.ErrorProvider = savedProvider;
					savedOptions.TryDispose();
				}

				// The completion callback is posted asynchronously through SyncInvoke, and only
				// when the run was not cancelled.
				if (!this.DatabaseSynchronization.CancelRequested)
					ServiceManager.SyncInvoke.BeginInvoke(new EventHandler(refreshDone), new object[] { this, EventArgs.Empty });
			}
			catch (Exception e) {
				ServiceManager.HandleException(this.DatabaseSynchronization, e);
			}
		}
	}
}
