using System.Drawing;
using Devart.Shell.Common.Utils;

namespace Devart.Shell
{
	public interface ICodeEditor : ITextEditor
	{
		IEditorSource EditorSource { get; }

		TextSpan? GetValidBreakpointSpan(IIocContainer container, Point point, bool exactly);
	}
}
