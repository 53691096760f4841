using System;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.Integration.Interfaces;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Devart.SytaTor.Integration
{
	internal abstract class CoreEditorBase : Dev10AddInEditor, ICodeEditor
	{
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;

		protected readonly CoreEditorImplementation coreEditor;

		protected CoreEditorBase(DTE2 dte, Guid editorLangService)
		{
			HostControl = CreateHostControl();
			coreEditor = CreateEditorImplementation(HostControl, dte, editorLangService);
		}

		public Control HostControl { get; }

		public IEditorSource EditorSource { get; set; }

		public ICodeSource Source { get; set; }

		protected abstract Control CreateHostControl();

		protected abstract CoreEditorImplementation CreateEditorImplementation(Control hostControl, DTE2 dte, Guid editorLangService);

		public virtual void SetProperty(string propertyName, object value)
		{
		}

		public override T GetTextBuffer<T>()
		{
			return (coreEditor.TextLines as T) ?? (ServiceManager.GetService<IPackageIntegration>()?.GetService<IEditorAdapterService>()?.GetDataBuffer(coreEditor.TextLines) as T);
		}

		public Point CaretPosition
		{
			get
			{
				int line, column;
				ErrorHandler.ThrowOnFailure(coreEditor.VsTextView.GetCaretPos(out line, out column));
				return new Point(column, line);
			}
			set
			{
				ErrorHandler.ThrowOnFailure(coreEditor.VsTextView.SetCaretPos(value.Y, value.X));
			}
		}

		public int LinesCount
		{
			get
			{
				int count;
				ErrorHandler.ThrowOnFailure(coreEditor.TextLines.GetLineCount(out count));
				return count;
			}
		}

		public int GetLineLength(int line)
		{
			int length;
			ErrorHandler.ThrowOnFailure(coreEditor.TextLines.GetLengthOfLine(line, out length));
			return length;
		}

		public void SetScrollPosition(bool vertical, int position)
		{
			ErrorHandler.ThrowOnFailure(coreEditor.VsTextView.SetScrollPosition(vertical ? SB_VERT : SB_HORZ, position));
		}

		public Devart.Shell.Common.Utils.TextSpan? GetValidBreakpointSpan(IIocContainer container, Point point, bool exactly)
		{
			if (point.Y < 0 || point.Y >= LinesCount)
				return null;
			int length = GetLineLength(point.Y);
			if (exactly && point.X > length)
				return null;
			return new Devart.Shell.Common.Utils.TextSpan(0, point.Y, length, point.Y);
		}
	}
}
