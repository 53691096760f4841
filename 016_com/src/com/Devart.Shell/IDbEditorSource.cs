using QWhale.Syntax;

namespace Devart.Shell
{
	public interface IDbEditorSource : IEditorSource
	{
		ISyntaxTree Tree { get; }
	}
}
