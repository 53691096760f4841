/*
 * Feeds errors into the Visual Studio Error List through an ErrorListProvider, turning each IError
 * into an ErrorTask keyed by a transformed document moniker. Load must run first: it creates the
 * provider that Add, Clear and RemoveErrors use. Load also hooks the DTE begin-shutdown event that
 * sets isShuttingDown, after which Add calls are dropped. Count and Window go instead through a
 * tool window found lazily by GUID. Unload unhooks the event and disposes the provider.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.Integration.Services.Windows;
using Devart.Shell;
using Microsoft.VisualStudio.Shell;
using EnvDTE80;
using EnvDTE;

namespace Devart.SytaTor.Integration.Services {
	partial class AddInErrorListService : IErrorListService {
		private DTE2 dte;
		private DTEEvents dteEvents;
		/// <summary>
		/// Only dteEvents_OnBeginShutdown sets this, and nothing clears it, so once shutdown starts
		/// every later Add returns at once.
		/// </summary>
		private bool isShuttingDown;
		private ErrorListProvider errorListProvider;

		private VsErrorListWindow window;

		public void Load() {
			errorListProvider = new ErrorListProvider(ServiceProvider.GlobalProvider);
			dte = Package.GetGlobalService(typeof(DTE)) as DTE2;
			// If there is no DTE service, the event is not hooked and isShuttingDown stays false.
			dteEvents = dte?.Events.DTEEvents;
			if (dteEvents != null)
				dteEvents.OnBeginShutdown += dteEvents_OnBeginShutdown;
		}

		public void Unload() {
			if (dteEvents != null)
				dteEvents.OnBeginShutdown -= dteEvents_OnBeginShutdown;
			errorListProvider?.Dispose();
		}

		private VsErrorListWindow AddInWindow {
			get {
				// A null lookup result is not cached, so the search repeats on the next access.
				if (this.window == null) {
					var windowService = ServiceManager.GetService<IWindowService>();
					this.window = (VsErrorListWindow)windowService.FindToolWindow(new Guid("{D78612C7-9962-4B83-95D9-268046DAD23A}"));
				}
				return window;
			}
		}

		public void Add(IList<IError> errors) {
			// If we are shutting down VS we mustn't add any errors.
			if (isShuttingDown)
				return;

			// Each error goes through Add(IError), which also calls Show, so Show runs once per
			// error plus once here.
			foreach (var error in errors)
				this.Add(error);
			errorListProvider.Show();
		}

		public void Add(IError error) {
			// If we are shutting down VS we mustn't add any errors.
			if (isShuttingDown)
				return;

			AddError(error);
			errorListProvider.Show();
		}

		public void Clear() {
			errorListProvider.Tasks.Clear();
		}

		public int Count {
			get { return AddInWindow.NativeWindow.ErrorItems.Count; }
		}

		#region Private methods
		private void AddError(IError error) {
			errorListProvider.Tasks.Add(CreateErrorTask(error));
		}

		/// <summary>
		/// Replaces every backslash with a dash, so "a\b\c" becomes "a-b-c"; null stays null.
		/// RemoveErrors applies the same step, so it compares like with like.
		/// </summary>
		private static string TransformMoniker(string moniker) {
			return moniker?.Replace('\\', '-');
		}

		private ErrorTask CreateErrorTask(IError error) {
			// Parsing, Building and Other map to Error, Compiling to Warning, and Validating and
			// Indexing to Message. Any other category keeps the Error default.
			TaskErrorCategory category = TaskErrorCategory.Error;
			switch (error.Category) {
				case ErrorCategory.Parsing:
				case ErrorCategory.Building:
				case ErrorCategory.Other:
					category = TaskErrorCategory.Error;
					break;
				case ErrorCategory.Compiling:
					category = TaskErrorCategory.Warning;
					break;
				case ErrorCategory.Validating:
				case ErrorCategory.Indexing:
					category = TaskErrorCategory.Message;
					break;
			}

			ErrorTask task = new ErrorTask() {
				ErrorCategory = category,
				Category = TaskCategory.BuildCompile,
				Text = error.Description,
				Document = TransformMoniker(error.Moniker),
				Line = 0,
				Column = 0
			};
			return task;
		}
		#endregion

		#region Not implemented
		public event EventHandler<ErrorListEventArgs> ErrorsAdded {
			add { }
			remove { }
		}

		public event EventHandler<ErrorListEventArgs> ErrorsChanged {
			add { }
			remove { }
		}

		public event EventHandler<ErrorListEventArgs> ErrorsRemoved {
			add { }
			remove { }
		}

		public void ForEach(Predicate<IError> action) {
		}

		public void RemoveError(IError error) {
		}

		public void RemoveErrors(Predicate<IError> criteria) {
		}

		public void RemoveErrors(string moniker) {
			moniker = TransformMoniker(moniker);
			for (int i = 0; i < errorListProvider.Tasks.Count; i++) {
				if (errorListProvider.Tasks[i].Document == moniker) {
					// Decrementing i rechecks the slot the next task shifts into. With tasks [A,
					// A, B] and A matching, index 0 is removed twice before B is reached.
					errorListProvider.Tasks.RemoveAt(i--);
				}
			}
		}

		public void RemoveErrors(IErrorProvider errorProvider) {
			var doc = errorProvider as IDocument;
			if (doc != null)
				this.RemoveErrors(doc.Moniker);
		}

		public void SelectError(IError error) {
		}

		public void SortErrors(Comparison<IError> comparison) {
		}

		public object SyncRoot {
			get { return this.syncRoot; }
		}

		public IWindow Window {
			get { return AddInWindow; }
		}

		public IError this[int index] {
			get { return null; }
		}

		#endregion

		#region EventHandlers
		private void dteEvents_OnBeginShutdown() {
			isShuttingDown = true;
		}
		#endregion

		private object syncRoot;
	}
}
