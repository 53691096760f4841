using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Common
{
	public class Node : INode
	{
		protected int iconIndex = -1;

		public Node(object nodeObject)
		{
			NodeObject = nodeObject;
		}

		public object NodeObject { get; protected set; }

		public virtual object BrowseObject
		{
			get { return NodeObject; }
		}

		public virtual string Text
		{
			get { return NodeObject != null ? NodeObject.ToString() : string.Empty; }
		}

		public virtual string DisplayText
		{
			get { return Text; }
		}

		public virtual string ToolTip
		{
			get { return null; }
		}

		public virtual string EditText { get; set; }

		public virtual int IconIndex
		{
			get { return iconIndex; }
		}

		public virtual int OverlayIndex
		{
			get { return -1; }
		}

		public virtual Image Image
		{
			get { return null; }
		}

		public virtual Font Font
		{
			get { return null; }
		}

		public INode ParentNode { get; set; }

		public IHierarchy ParentHierarchy { get; set; }

		public virtual IHierarchy NestedHierarchy
		{
			get { return null; }
		}

		public bool HasNestedHierarchy
		{
			get { return NestedHierarchy != null; }
		}

		public virtual bool CanDeleteNode
		{
			get { return false; }
		}

		public virtual bool CanEditText
		{
			get { return false; }
		}

		public virtual bool HasDataObject
		{
			get { return false; }
		}

		public virtual bool HasReferences
		{
			get { return false; }
		}

		public bool IsAlwaysLeaf { get; set; }

		public bool IsExpanded { get; set; }

		public virtual bool ConfirmDeleteNode()
		{
			return true;
		}

		public virtual IDataObject CreateDataObject()
		{
			return new DataObject(DataFormats.Text, Text);
		}

		public virtual void OnDelete(bool deleteNodeObject)
		{
		}

		public virtual bool OnDoubleClick()
		{
			return false;
		}
	}
}
