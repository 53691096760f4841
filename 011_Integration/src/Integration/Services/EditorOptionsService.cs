/*
 * Reads and writes editor options on the ITextView pulled from an IVsTextView by the member name
 * "WpfTextView". Any exception is traced and swallowed. GetOption then returns default(T), so a
 * failure looks the same as a stored 0, null or false.
 */
using System;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
using Devart.Shell.Common;

namespace Devart.SytaTor.Integration.Services {
	sealed class EditorOptionsService : IEditorOptionsService {
		private readonly ITextView textView;

		public EditorOptionsService(IVsTextView textView) {
			this.textView = Accessor.Get<ITextView>(textView, "WpfTextView");
		}

		#region IEditorOptionsService Members
		public void SetOption<T>(string optionId, T value) {
			try {
				this.textView.Options.SetOptionValue(optionId, value);
			} catch (Exception e) {
				Tracer.WriteException(e);
			}
		}

		public T GetOption<T>(string name) {
			try {
				return this.textView.Options.GetOptionValue<T>(name);
			} catch (Exception ex) {
				Tracer.WriteException(ex);
				return default(T);
			}
		}
		#endregion
	}
}
