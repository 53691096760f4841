// Stand-in for QWhale's syntax tree node (the QWhale editor is not served): the node kind, its text range in lines and points, its children and attributes, as the SQL parser builds them.
using System.Collections.Generic;
using System.Drawing;

namespace QWhale.Syntax
{
	public interface ISyntaxNode
	{
		ISyntaxNode Parent { get; }

		Point Position { get; }

		int NodeType { get; }

		int ChildCount { get; }

		IList<ISyntaxNode> ChildList { get; }

		bool HasChildren { get; }

		SyntaxRange Range { get; }

		ISyntaxAttribute FindAttribute(string name);
	}
}
