/*
 * Hosts the core editor's WPF view inside a Windows Forms control. The base class asks for a host
 * control and an editor implementation, and this class supplies an ElementHost subclass and the
 * WPF implementation that fills it. It also maps the WordWrap property onto the text view's wrap
 * option.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using EnvDTE80;
using Microsoft.VisualStudio.Text.Editor;

namespace Devart.SytaTor.Integration
{
	internal class WpfCoreEditor : CoreEditorBase
	{
		private class WpfStubEditorControl : ElementHost
		{
			/// <summary>
			/// Returning true for every character makes the host treat all characters as input for
			/// the hosted editor, so none are handled as dialog keys.
			/// </summary>
			protected override bool IsInputChar(char charCode)
			{
				return true;
			}
		}

		public WpfCoreEditor(DTE2 dte, Guid editorLangService)
			: base(dte, editorLangService)
		{
		}

		protected override Control CreateHostControl()
		{
			return new WpfStubEditorControl();
		}

		public override void SetProperty(string propertyName, object value)
		{
			if (propertyName == "WordWrap")
			{
				// When true, wrapping is turned on with visible glyphs and auto-indent; any false
				// value sets None. The base implementation still runs afterwards.
				coreEditor.TextView.SetOption<WordWrapStyles>("TextView/WordWrapStyle", (bool)value ? WordWrapStyles.WordWrap | WordWrapStyles.VisibleGlyphs | WordWrapStyles.AutoIndent : WordWrapStyles.None);
			}
			base.SetProperty(propertyName, value);
		}

		protected override CoreEditorImplementation CreateEditorImplementation(Control hostControl, DTE2 dte, Guid editorLangService)
		{
			return new WpfCoreEditorImplementation(hostControl, dte, editorLangService);
		}
	}
}
