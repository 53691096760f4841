/*
 * Makes each hyperlink in a label's laid-out text a separate accessible child with the Link role.
 * Children are counted from the owner's string blocks that carry a Link. When the count changes,
 * one DLinkAccessibleObject is added per such block, in block order, with that block's bounds.
 */
using DevExpress.Accessibility;
using DevExpress.Utils.Text;
using DevExpress.Utils.Text.Internal;

using Devart.Shell.Common.Utils;

using System.Linq;

namespace Devart.Shell.UI.XtraEditors.Accessible
{
  public class DLabelControlAccessibleObject : LabelControlAccessible
  {
    private readonly DLabelControl fOwner;

    public DLabelControlAccessibleObject(DLabelControl owner) : base(owner)
    {
      fOwner = owner;
    }

    public override int GetChildCount()
    {
      StringInfo stringInfo = fOwner.ViewInfo.StringInfo;

      // A missing StringInfo or block list gives zero children instead of an exception.
      return stringInfo?.Blocks?.Count(b => b.Link != null) ?? 0;
    }

    protected override ChildrenInfo GetChildrenInfo()
    {
      return new ChildrenInfo(ChildType.Custom, GetChildCount());
    }

    protected override void OnChildrenCountChanged()
    {
      StringInfo info = fOwner.ViewInfo.StringInfo;

      if (info?.Blocks != null)
      {
        for (int i = 0; i < info.Blocks.Count; i++)
        {
          // Blocks and BlocksBounds are read at the same index, so each link child gets the bounds
          // of its own block.
          if (info.Blocks[i].Link != null)
            AddChild(new DLinkAccessibleObject(info.Blocks[i], info.BlocksBounds[i]));
        }
      }
    }
  }

  public class DLinkAccessibleObject : BaseAccessible
  {
    private readonly StringBlock fBlock;
    private readonly System.Drawing.Rectangle fBounds;

    public DLinkAccessibleObject(StringBlock block, System.Drawing.Rectangle bounds)
    {
      fBlock = block;
      fBounds = bounds;
    }

    public override System.Drawing.Rectangle ClientBounds
    {
      get { return fBounds; }
    }

    protected override string GetName()
    {
      // The name is the link value when accessibility customization is allowed, otherwise the
      // block's visible text.
      return MiscUtils.AccessibilityCustomizationAllowed
        ? fBlock.Link
        : fBlock.Text;
    }

    protected override System.Windows.Forms.AccessibleRole GetRole()
    {
      return System.Windows.Forms.AccessibleRole.Link;
    }
  }
}
