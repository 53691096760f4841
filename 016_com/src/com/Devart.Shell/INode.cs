using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell
{
	public interface INode
	{
		object NodeObject { get; }

		object BrowseObject { get; }

		string Text { get; }

		string DisplayText { get; }

		string ToolTip { get; }

		string EditText { get; set; }

		int IconIndex { get; }

		int OverlayIndex { get; }

		Image Image { get; }

		Font Font { get; }

		INode ParentNode { get; set; }

		IHierarchy ParentHierarchy { get; set; }

		IHierarchy NestedHierarchy { get; }

		bool HasNestedHierarchy { get; }

		bool CanDeleteNode { get; }

		bool CanEditText { get; }

		bool HasDataObject { get; }

		bool HasReferences { get; }

		bool IsAlwaysLeaf { get; }

		bool IsExpanded { get; set; }

		bool ConfirmDeleteNode();

		IDataObject CreateDataObject();

		void OnDelete(bool deleteNodeObject);

		bool OnDoubleClick();
	}
}
