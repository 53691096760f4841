// Stand-in for QWhale's syntax node attribute (the QWhale editor is not served): a named value the parser attaches to a node.
namespace QWhale.Syntax
{
	public interface ISyntaxAttribute
	{
		string Name { get; }

		object Value { get; }
	}
}
