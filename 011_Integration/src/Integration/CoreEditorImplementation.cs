using System;
using System.Windows.Forms;
using Devart.SytaTor.Integration.Services;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using OLE = Microsoft.VisualStudio.OLE.Interop;

namespace Devart.SytaTor.Integration
{
	internal abstract class CoreEditorImplementation
	{
		protected readonly Control hostControl;
		protected readonly OLE.IServiceProvider serviceProvider;

		protected CoreEditorImplementation(Control hostControl, DTE2 dte, Guid editorLangServiceGuid)
		{
			this.hostControl = hostControl;
			serviceProvider = (OLE.IServiceProvider)dte;
			var registry = DteServices.GetService<SLocalRegistry, ILocalRegistry>(dte);
			TextLines = (IVsTextLines)CreateInstance(registry, typeof(VsTextBufferClass).GUID, typeof(IVsTextLines).GUID);
			((IVsTextBuffer)TextLines).InitializeContent(string.Empty, 0);
			ErrorHandler.ThrowOnFailure(TextLines.SetLanguageServiceID(ref editorLangServiceGuid));
			CodeWindow = (IVsCodeWindow)CreateInstance(registry, typeof(VsCodeWindowClass).GUID, typeof(IVsCodeWindow).GUID);
			ErrorHandler.ThrowOnFailure(CodeWindow.SetBuffer(TextLines));
			AssignEditorParent(CodeWindow);
			IVsTextView view;
			ErrorHandler.ThrowOnFailure(CodeWindow.GetPrimaryView(out view));
			VsTextView = view;
			TextView = new EditorOptionsService(view);
		}

		public IVsCodeWindow CodeWindow { get; }

		public IVsTextLines TextLines { get; }

		public IVsTextView VsTextView { get; }

		public IEditorOptionsService TextView { get; }

		protected abstract void AssignEditorParent(IVsCodeWindow codeWindow);

		private static object CreateInstance(ILocalRegistry registry, Guid classId, Guid interfaceId)
		{
			IntPtr unknown;
			ErrorHandler.ThrowOnFailure(registry.CreateInstance(classId, null, ref interfaceId, (uint)Microsoft.VisualStudio.OLE.Interop.CLSCTX.CLSCTX_INPROC_SERVER, out unknown));
			try
			{
				return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(unknown);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.Release(unknown);
			}
		}
	}
}
