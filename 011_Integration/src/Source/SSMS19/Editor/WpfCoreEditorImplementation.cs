/*
 * Embeds the code window's WPF element in the host control. The code window is used as a UI
 * element pane, given a site and asked for its element, which then becomes the ElementHost's
 * child.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using System;

namespace Devart.SytaTor.Integration
{
	internal class WpfCoreEditorImplementation : CoreEditorImplementation
	{
		public WpfCoreEditorImplementation(Control hostControl, DTE2 dte, Guid editorLangServiceGuid)
			: base(hostControl, dte, editorLangServiceGuid)
		{
		}

		protected override void AssignEditorParent(IVsCodeWindow codeWindow)
		{
			var pane = codeWindow as IVsUIElementPane;
			// The site is set before CreateUIElementPane so that the pane has a service provider
			// when it builds its element.
			ErrorHandler.ThrowOnFailure(pane.SetUIElementSite(serviceProvider));

			object element;

			ErrorHandler.ThrowOnFailure(pane.CreateUIElementPane(out element));

			((ElementHost)hostControl).Child = (System.Windows.FrameworkElement)element;
		}
	}
}
