// Stand-in for QWhale's syntax tree (the QWhale editor is not served): the root node of a parsed text.
namespace QWhale.Syntax
{
	public interface ISyntaxTree
	{
		ISyntaxNode RootNode { get; }
	}
}
