using System.Drawing;
using Devart.Shell.Common.Utils;

namespace Devart.Shell
{
	public interface ICodeEditor : ITextEditor
	{
		IEditorSource EditorSource { get; }

		ICodeSource Source { get; set; }

		void SetProperty(string propertyName, object value);

		TextSpan? GetValidBreakpointSpan(IIocContainer container, Point point, bool exactly);
	}
}
