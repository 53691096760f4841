using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Devart.Shell.UI.XtraTreeList
{
  public interface ITreeNodeDecorator
  {
    object StateImages { get; }

    object SelectImages { get; }

    void CustomDrawNodeCell(CustomDrawNodeCellEventArgs args);

    int GetNodeSelectImageIndex(TreeListNode node);

    int GetNodeStateImageIndex(TreeListNode node);
  }
}
