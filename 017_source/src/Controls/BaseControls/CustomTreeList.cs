/*
 * Extends the DevExpress tree list so nodes can be disabled. Arrow and page keys skip disabled
 * rows, presses on disabled rows are ignored, and disabled cells are drawn with the skin's
 * disabled text color. CustomTreeList creates CustomTreeListHandler, which swaps the Regular and
 * NodePressed states for custom ones. CustomFocusedState passes each key to
 * CustomNavigationManager first and falls back to base navigation only when the manager declines
 * it. Each node's count of enabled direct children is kept in InternalNodeChanged, driven by Add,
 * Remove and the User2 change raised by the IsEnabled setter. Two skinned view classes draw check
 * boxes and expand buttons from the current skin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraTreeList.Internal;
using DevExpress.XtraTreeList.Handler;

using Devart.Shell.Common.Text;

using Keys = System.Windows.Forms.Keys;
using CheckState = Crownwood.DotNetMagic.Controls.CheckState;
using Crownwood.DotNetMagic.Controls;
using Devart.Shell.UI.XtraTreeList;
using Devart.Shell.UI.XtraTreeList.Nodes;

namespace Devart.Shell.Controls
{

  #region Internal Overrides

  internal class SkinPlusMinusNodeVC : DefaultNodeVC
  {
    /// <summary>
    /// Left empty so no focus rectangle is drawn around nodes.
    /// </summary>
    public override void DrawFocusIndication(TreeControl treeControl, Node node, Graphics graphics, Rectangle rectangle)
    {
    }

    public override void DrawCheck(TreeControl treeControl, Node node, Graphics graphics, Rectangle rectangle)
    {
      // The box is drawn hot only while the mouse cursor is inside the given rectangle.
      bool isBtnHovered = rectangle.Contains(treeControl.GetClientCursorPosition());
      SkinElementInfo info = new SkinElementInfo(EditorsSkins.GetSkin(UserLookAndFeel.Default)[EditorsSkins.SkinCheckBox]);
      Rectangle r = ObjectPainter.CalcObjectMinBounds(graphics, SkinElementPainter.Default, info);
      // Width is used for both sides, so the box is square and pinned to the rectangle's top-left
      // corner.
      Rectangle newBounds = new Rectangle() { X = rectangle.X, Y = rectangle.Y, Width = r.Width, Height = r.Width };
      info.BackAppearance = DevExpress.Utils.AppearanceObject.ControlAppearance;

      info.Bounds = newBounds;
      // The cache wraps the Graphics supplied by the caller for this one draw.
      info.Cache = new GraphicsCache(graphics);
      if (isBtnHovered)
        info.State = ObjectState.Hot;

      // The image index for the hover state is shifted by 4 when checked and by 8 when mixed, so a
      // base index b becomes b+4 or b+8.
      info.ImageIndex = SkinElementPainter.Default.CalcDefaultImageIndex(info.Element.Image, info.State);
      if (node.CheckState == CheckState.Checked)
        info.ImageIndex += 4;
      else if (node.CheckState == CheckState.Mixed)
        info.ImageIndex += 8;
      ObjectPainter.DrawObject(info.Cache, SkinElementPainter.Default, info);
    }
  }

  internal class SkinPlusMinusCollectionVC : DefaultCollectionVC
  {

    public override void DrawExpandCollapseBox(TreeControl treeControl, Node node, Graphics graphics, int x, int y)
    {
      // Keeps the base look when tree lines are shown or the node has no visible children.
      if (treeControl.LineVisibility != LineVisibility.None || node.Nodes.VisibleCount == 0)
      {
        base.DrawExpandCollapseBox(treeControl, node, graphics, x, y);
        return;
      }
      SkinElementInfo info = new SkinElementInfo(GridSkins.GetSkin(UserLookAndFeel.Default)[GridSkins.SkinPlusMinus]);
      Rectangle r = ObjectPainter.CalcObjectMinBounds(graphics, SkinElementPainter.Default, info);
      // Centers the glyph on (x, y): a 9x9 glyph at (20, 30) gets its corner at (16, 26), since
      // 9/2 is 4.
      Rectangle newBounds = new Rectangle() { X = x - (r.Width / 2), Y = y - (r.Height / 2), Width = r.Width, Height = r.Height };
      info.BackAppearance = DevExpress.Utils.AppearanceObject.ControlAppearance;

      info.Bounds = newBounds;
      info.Cache = new GraphicsCache(graphics);
      // Frame 1 draws the expanded glyph and frame 0 the collapsed one.
      info.ImageIndex = node.IsExpanded ? 1 : 0;
      ObjectPainter.DrawObject(info.Cache, SkinElementPainter.Default, info);
    }
  }
  #endregion

  public class CustomTreeListHandler : TreeListHandler
  {
    #region Internal Overrides
    /// <summary>
    /// Turns arrow and page keys into focus moves that pass over disabled nodes, and returns false
    /// for any key it leaves to the base handler.
    /// </summary>
    class CustomNavigationManager
    {
      CustomTreeListHandler handler;

      public CustomNavigationManager(CustomTreeListHandler handler)
      {
        this.handler = handler;
      }

      CustomTreeList TreeList
      {
        get { return handler.TreeList; }
      }

      TreeListNode FocusedRowNode
      {
        get
        {
          RowInfo row = TreeList.GetFocusedRowInfo();
          if (row == null)
            return null;
          return row.Node;
        }
      }

      /// <summary>
      /// Left and Right act as tree keys only when a single column is visible. Otherwise they reach
      /// the base handler.
      /// </summary>
      bool IsSingleColumn
      {
        get { return TreeList.VisibleColumns.Count == 1; }
      }

      /// <summary>
      /// Clamps current+delta to the row range, then steps on in the direction of delta past
      /// disabled nodes. Focus is set only if the last node looked up is not null.
      /// </summary>
      void MoveFocus(int delta, bool requireEnabledChildren)
      {
        CustomTreeListNode focused = TreeList.FocusedNode as CustomTreeListNode;
        int current = TreeList.GetFocusedVisibleRowIndex();
        // The requireEnabledChildren case is used by Right on an expanded node, so a node whose
        // children are all disabled does not move focus.
        if (delta == 0 || focused == null || (requireEnabledChildren && !focused.HasEnabledChildren))
          return;

        int target = current + delta;
        if (target < 0)
          target = 0;
        if (target >= TreeList.GetTotalRowCount())
          target = TreeList.GetTotalRowCount() - 1;

        // After clamping, a move that lands on the current row does nothing, e.g. Up on row 0 or
        // PageDown on the last row.
        if (current != target)
        {
          CustomTreeListNode node = TreeList.GetNodeByVisibleIndex(target) as CustomTreeListNode;
          while (node != null && !node.IsEnabled && target >= 0 && target < TreeList.GetTotalRowCount())
          {
            target = delta < 0 ? target - 1 : target + 1;
            node = TreeList.GetNodeByVisibleIndex(target) as CustomTreeListNode;
          }
          if (node != null)
            TreeList.SetFocusedVisibleRowIndex(target);
        }
      }

      bool HasVisibleChildren(TreeListNode node)
      {
        return TreeListFilterHelper.HasVisibleChildren(node, false);
      }

      /// <summary>
      /// Collapses an expanded node that has visible children, otherwise focuses its parent if that
      /// parent is enabled. In single-column mode the key counts as handled even when nothing
      /// moved, so the base handler never sees it.
      /// </summary>
      bool NavigateLeft(ref bool isNavigated)
      {
        bool handled = false;
        TreeListNode node = FocusedRowNode;
        if (IsSingleColumn && node != null)
        {
          if (node.Expanded && HasVisibleChildren(node))
          {
            node.Expanded = false;
            isNavigated = true;
          }
          else if (node.ParentNode != null)
          {
            CustomTreeListNode parent = node.ParentNode as CustomTreeListNode;
            if (parent != null && parent.IsEnabled)
              TreeList.SetFocusedVisibleRowIndex(TreeList.GetVisibleIndexByNode(parent));
          }
          handled = true;
        }
        return handled;
      }

      /// <summary>
      /// Expands a collapsed node that has children. On an already expanded node it steps down one
      /// row, skipping disabled ones.
      /// </summary>
      bool NavigateRight(ref bool isNavigated)
      {
        bool handled = false;
        CustomTreeListNode node = FocusedRowNode as CustomTreeListNode;
        if (IsSingleColumn && node != null && node.HasChildren)
        {
          if (!node.Expanded)
          {
            node.Expanded = true;
            isNavigated = true;
          }
          else
            MoveFocus(1, true);
          handled = true;
        }
        return handled;
      }

      bool NavigateUp()
      {
        MoveFocus(-1, false);
        return true;
      }

      bool NavigateDown()
      {
        MoveFocus(1, false);
        return true;
      }

      bool NavigatePageUp()
      {
        // A page moves by the number of rows the view shows.
        MoveFocus(-TreeList.ViewInfo.VisibleRowCount, false);
        return true;
      }

      bool NavigatePageDown()
      {
        MoveFocus(TreeList.ViewInfo.VisibleRowCount, false);
        return true;
      }

      /// <summary>
      /// Returning false hands Home and End to the base navigation.
      /// </summary>
      bool NavigateHome()
      {
        return false;
      }

      bool NavigateEnd()
      {
        return false;
      }

      /// <summary>
      /// Returns whether the key was consumed. isNavigated is set only when Left or Right changed a
      /// node's expanded state.
      /// </summary>
      public bool NavigateKeys(KeyEventArgs e, ref bool isNavigated)
      {
        bool handled = false;
        switch (e.KeyCode)
        {
          case Keys.Left:
            handled = NavigateLeft(ref isNavigated);
            break;
          case Keys.Right:
            handled = NavigateRight(ref isNavigated);
            break;
          case Keys.Up:
            handled = NavigateUp();
            break;
          case Keys.Down:
            handled = NavigateDown();
            break;
          case Keys.PageUp:
            handled = NavigatePageUp();
            break;
          case Keys.PageDown:
            handled = NavigatePageDown();
            break;
          case Keys.Home:
            handled = NavigateHome();
            break;
          case Keys.End:
            handled = NavigateEnd();
            break;
        }
        return handled;
      }
    }

    /// <summary>
    /// Used in place of the regular focused state so that keyboard navigation goes through
    /// CustomNavigationManager.
    /// </summary>
    class CustomFocusedState : RegularState
    {
      CustomNavigationManager navigationManager;
      public CustomFocusedState(CustomTreeListHandler handler)
        : base(handler)
      {
        this.navigationManager = new CustomNavigationManager(handler);
      }

      protected override void NavigateControl(KeyEventArgs e)
      {
        bool isNavigated = false;
        if (!navigationManager.NavigateKeys(e, ref isNavigated))
          base.NavigateControl(e);
      }

    }

    class CustomNodePressedState : NodePressedState
    {
      public CustomNodePressedState(CustomTreeListHandler handler)
        : base(handler)
      {
      }

      /// <summary>
      /// Only the X coordinate is tested, inclusive of both edges of the check glyph, so any press
      /// within the glyph's column counts as a check click.
      /// </summary>
      bool IsCheckClick(CellInfo cellInfo, Point downPoint)
      {
        bool isCheckClick = false;
        CheckEditViewInfo info = cellInfo.EditorViewInfo as CheckEditViewInfo;
        if (info != null)
        {
          Rectangle check = info.CheckInfo.GlyphRect;
          isCheckClick = (downPoint.X >= check.Left && downPoint.X <= check.Right);
        }
        return isCheckClick;
      }

      /// <summary>
      /// A press on an enabled, unfocused node outside the check glyph only changes selection. A
      /// press on a disabled or non-custom node does nothing. The base pressed logic runs for a
      /// focused enabled node, a check click, or a hit with no row or cell.
      /// </summary>
      public override void Init()
      {
        RowInfo row = this.Data.DownHitTest.RowInfo;
        CellInfo cellInfo = this.Data.DownHitTest.CellInfo;
        bool isNormalState = true;
        if (row != null && cellInfo != null)
        {
          CustomTreeListNode node = (row.Node as CustomTreeListNode);
          if (node != null)
          {
            isNormalState = node.IsEnabled;
            Point downPoint = this.Data.DownHitTest.MousePoint;
            if (node.IsEnabled && !node.Focused && !IsCheckClick(cellInfo, downPoint))
            {
              isNormalState = false;
              this.ChangeSelection(row);
            }
          }
          else
            isNormalState = false;
        }
        if (isNormalState)
          base.Init();
      }
    }
    #endregion

    public CustomTreeListHandler(CustomTreeList treeList)
      : base(treeList)
    {
    }

    /// <summary>
    /// Hides the base property to return the handler's tree already cast to CustomTreeList.
    /// </summary>
    public new CustomTreeList TreeList
    {
      get { return (CustomTreeList)base.TreeList; }
    }


    /// <summary>
    /// Only the Regular and NodePressed states are replaced. Every other state comes from the base
    /// handler.
    /// </summary>
    protected override TreeListControlState CreateState(TreeListState state)
    {
      if (state == TreeListState.Regular)
        return new CustomFocusedState(this);
      if (state == TreeListState.NodePressed)
        return new CustomNodePressedState(this);

      return base.CreateState(state);
    }

  }

  public class CustomTreeListNode : DTreeListNode
  {
    /// <summary>
    /// The node itself never changes this value. CustomTreeList.InternalNodeChanged adjusts it as
    /// children are added, removed, enabled or disabled.
    /// </summary>
    int childrenEnabledCount = 0;
    bool isEnabled = true;
    TextRange matchRange = null;

    public CustomTreeListNode(int id, TreeListNodes owner)
      : base(id, owner)
    {
    }
    public bool IsEnabled
    {
      get { return isEnabled; }
      set
      {
        // Raises User2 only on a real change, so the parent's count is never shifted twice for one
        // toggle.
        if (isEnabled != value)
        {
          isEnabled = value;
          this.Changed(NodeChangeTypeEnum.User2);
        }
      }
    }

    internal int GetChildrenEnabledCount()
    {
      return childrenEnabledCount;
    }

    internal void SetChildrenEnabledCount(int value)
    {
      childrenEnabledCount = value;
    }

    public bool HasEnabledChildren
    {
      get { return GetChildrenEnabledCount() > 0; }
    }

    public TextRange MatchRange
    {
      get { return matchRange; }
      set { matchRange = value;  }
    }
  }

  public class CustomTreeList : DTreeList
  {
    public CustomTreeList()
    {
      this.CellValueChanged += new CellValueChangedEventHandler(OnCellValueChanged);
    }

    internal RowInfo GetFocusedRowInfo()
    {
      return base.FocusedRow;
    }

    internal int GetFocusedVisibleRowIndex()
    {
      return base.FocusedRowIndex;
    }

    internal void SetFocusedVisibleRowIndex(int value)
    {
      base.FocusedRowIndex = value;
    }

    internal int GetTotalRowCount()
    {
      return base.RowCount;
    }

    public void ExpandToRootNode(TreeListNode node)
    {
      base.ExpandToRoot(node);
    }

    #region Internal overrides
    protected override TreeListHandler CreateHandler()
    {
      return new CustomTreeListHandler(this);
    }

    /// <summary>
    /// Subscribers to CreateCustomNode can supply their own node. Otherwise a CustomTreeListNode
    /// carrying the tag is created.
    /// </summary>
    protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
    {
      CreateCustomNodeEventArgs e = new CreateCustomNodeEventArgs(nodeID, owner, tag);
      this.RaiseCreateCustomNode(e);
      if (e.Node != null)
        return e.Node;
      return new CustomTreeListNode(nodeID, owner) { Tag = tag };
    }
    /// <summary>
    /// Adjusts the parent's enabled-children count before the base handles the change. Example: a
    /// parent with 2 enabled children has one disabled, User2 arrives with IsEnabled false, and the
    /// count drops to 1. HasEnabledChildren turns false only at 0.
    /// </summary>
    protected override void InternalNodeChanged(TreeListNode node, TreeListNodes nodes, NodeChangeTypeEnum changeType)
    {
      int add = 0;
      if ((changeType == NodeChangeTypeEnum.Add || changeType == NodeChangeTypeEnum.Remove) &&
        (node as CustomTreeListNode).IsEnabled)
      {
        add = changeType == NodeChangeTypeEnum.Add ? 1 : -1;
      }
      else if (changeType == NodeChangeTypeEnum.User2)
        add = (node as CustomTreeListNode).IsEnabled ? 1 : -1;

      if (add != 0)
      {
        CustomTreeListNode parent = node.ParentNode as CustomTreeListNode;
        if (parent != null)
          parent.SetChildrenEnabledCount(parent.GetChildrenEnabledCount() + add);
      }
      base.InternalNodeChanged(node, nodes, changeType);
    }

    /// <summary>
    /// Runs after the base raise, so these colors and states override whatever the event handlers
    /// set.
    /// </summary>
    protected override void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
    {
      base.RaiseCustomDrawNodeCell(e);
      CustomTreeListNode node = e.Node as CustomTreeListNode;
      // A disabled node has its check glyph drawn disabled, or its cell text given the disabled
      // color when the cell has no check editor.
      if (node != null && !node.IsEnabled)
      {
        CheckEditViewInfo info = e.EditViewInfo as CheckEditViewInfo;
        if (info != null)
        {
          DevExpress.Utils.Drawing.BaseCheckObjectInfoArgs cinfo = info.CheckInfo;
          cinfo.State = ObjectState.Disabled;
          cinfo.Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.DisabledText);
        }
        else
          e.Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.DisabledText);
      }
      else
        if (node != null && node.IsEnabled)
        {
          // For an enabled node, a check state left at Disabled is put back to Normal.
          CheckEditViewInfo info = e.EditViewInfo as CheckEditViewInfo;
          if (info != null && info.CheckInfo.State == ObjectState.Disabled)
            info.CheckInfo.State = ObjectState.Normal;
        }
    }


    #endregion

    /// <summary>
    /// Closes the in-place check editor as soon as its value changes, instead of waiting for focus
    /// to leave the cell.
    /// </summary>
    private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
      if (this.ActiveEditor is CheckEdit)
        this.CloseEditor();      
    }
  }
}
