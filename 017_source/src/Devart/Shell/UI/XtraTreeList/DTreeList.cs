/*
 * Tree list control that binds to an IDataModel, reloading its data source when the model
 * structure changes and repainting when the model state changes. An optional decorator supplies
 * state and select images and custom cell drawing. An optional FilterEdit drives the find filter
 * and receives the visible and total node counts. Nested BeginWait and EndWait calls share one
 * wait overlay, and a right-click on a row focuses and selects it before the base handling runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;
using DevExpress.Accessibility;
using DevExpress.Skins;
using Devart.Shell.UI.XtraTreeList.Accessibility;
using Devart.Shell.UI.XtraTreeList.Painter;
using System.Windows.Forms;

using Devart.Shell.Controls;
using Devart.Shell.Core.Data;
using Devart.Shell.UI.Data;
using Devart.Shell.UI.XtraTreeList.Nodes;
using Devart.Shell.UI.Forms;

namespace Devart.Shell.UI.XtraTreeList
{
  public class DTreeList: TreeList, IDataView, IWaitable
  {
    /// <summary>
    /// Nodes with this Id get no images from the decorator.
    /// </summary>
    private const int VirtualNodeId = -100000;

    /// <summary>
    /// Set in RequestCellEditor to true when the requested editor is a text editor, which then
    /// draws with the ordinary row appearance instead of the active-editor appearance.
    /// </summary>
    private bool _activeCell = false;
    private IDataModel _dataModel = null;
    private ITreeNodeDecorator _decorator = null;
    private WaitOverlayControlHandle _waitHandle = null;
    /// <summary>
    /// Nesting depth of BeginWait calls: the overlay is shown when the count reaches one and closed
    /// when it returns to zero.
    /// </summary>
    private int _waitCount = 0;

    public event EventHandler NodesFiltered;

    /// <summary>
    /// Defaults to a read-only, fill-docked tree with no column headers, grid lines, indicator or
    /// find panel, and with nodes expanded while filtering.
    /// </summary>
    public DTreeList ()
    {
      Dock = System.Windows.Forms.DockStyle.Fill;
      Margin = Paddings.DefaultMargin;
      OptionsBehavior.Editable = false;
      OptionsFind.AllowFindPanel = false;
      OptionsNavigation.UseTabKey = false;
      OptionsFilter.ExpandNodesOnFiltering = true;
      OptionsSelection.EnableAppearanceFocusedCell = false;
      OptionsView.ShowColumns = false;
      OptionsView.ShowHorzLines = false;
      OptionsView.ShowIndicator = false;
      OptionsView.ShowVertLines = false;
      OptionsView.TreeLineStyle = LineStyle.Percent50;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_dataModel != null)
        {
          _dataModel.StructureChanged -= new EventHandler(DataModel_StructureChanged);
          _dataModel.StateChanged -= new EventHandler(_dataModel_StateChanged);
        }

        // Closes an overlay left open by unbalanced BeginWait calls and resets the count, so any
        // later EndWait call does nothing.
        if (IsWaiting)
        {
          WaitOverlayControl.Close(ref _waitHandle);
          _waitCount = 0;
        }

        if (FilterControl != null)
        {
          FilterControl.ApplyFilter -= new EventHandler<ApplyFilterEventArgs>(FilterEdit_ApplyFilter);
        }
      }

      base.Dispose(disposing);
    }

    protected override DevExpress.Utils.AppearanceObject GetActiveEditorHighAppearance()
    {
      if (!_activeCell)
        return base.GetActiveEditorHighAppearance();

      return ViewInfo.PaintAppearance.Row;
    }

    protected override RepositoryItem RequestCellEditor(CellInfo cell)
    {
      RepositoryItem result = base.RequestCellEditor(cell);

      _activeCell = result is RepositoryItemTextEdit;

      return result;
    }

    public IDataModel DataModel
    {
      get { return _dataModel; }
      // Moves the structure and state handlers from the old model to the new one and rebinds
      // DataSource, and a null model clears DataSource; assigning the same model does nothing.
      set
      {
        if (_dataModel != value)
        {
          if (_dataModel != null)
          {
            _dataModel.StructureChanged -= new EventHandler(DataModel_StructureChanged);
            _dataModel.StateChanged -= new EventHandler(_dataModel_StateChanged);
          }

          _dataModel = value;

          if (_dataModel != null)
          {
            _dataModel.StructureChanged += new EventHandler(DataModel_StructureChanged);
            _dataModel.StateChanged += new EventHandler(_dataModel_StateChanged);
          }
          
          DataSource = value != null ? value.DataSource : null;
        }
      }
    }

    private IEmptyViewMessageProvider _emptyViewMessageProvider;
    
    public IEmptyViewMessageProvider EmptyViewMessageProvider
    {
      get { return _emptyViewMessageProvider; }
      set { _emptyViewMessageProvider = value; }
    }

    private void DataModel_StructureChanged(object sender, EventArgs e)
    {
      RefreshDataSource();
    }

    private void _dataModel_StateChanged(object sender, EventArgs e)
    {
      Refresh();
    }
    
    public ITreeNodeDecorator Decorator
    {
      get { return _decorator; }
      set
      {
        if (_decorator != value)
        {
          // Image lists are replaced on every change, but handlers are attached only on a switch
          // from null to a decorator and detached only on the reverse, so swapping one decorator
          // for another keeps a single subscription.
          StateImageList = value != null ? value.StateImages : null;
          SelectImageList = value != null ? value.SelectImages : null;

          if (value != null && _decorator == null)
          {
            GetStateImage += new GetStateImageEventHandler(DTreeList_GetStateImage);
            GetSelectImage += new GetSelectImageEventHandler(DTreeList_GetSelectImage);
          }
          else if (value == null && _decorator != null)
          {
            GetStateImage -= new GetStateImageEventHandler(DTreeList_GetStateImage);
            GetSelectImage -= new GetSelectImageEventHandler(DTreeList_GetSelectImage);
          }

          _decorator = value;
        }
      }
    }

    /// <summary>
    /// For check-box cells, rebuilds the caption as markup that wraps each find match in backcolor
    /// and color tags taken from the skin's search highlight, then recalculates the check box
    /// bounds. For example, text "abcabc" with matches at 1 and 4 of length 1 becomes "a", tagged
    /// "b", "ca", tagged "b", "c". The ranges must be ascending and non-overlapping.
    /// </summary>
    protected override void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
    {
      DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo viewInfo = e.EditViewInfo as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
      if (viewInfo != null)
      {
        IList<DevExpress.Data.DisplayTextHighlightRange> matchedRanges = GetFindMatchedRanges(e.Column, e.CellText)?.Ranges;
        if (matchedRanges != null && matchedRanges.Count > 0)
        {
          int prevIndex = 0;
          DevExpress.Utils.AppearanceDefault lookLikeFindResultText = DevExpress.LookAndFeel.LookAndFeelHelper.GetHighlightSearchAppearance((ISkinProvider)viewInfo.LookAndFeel, !viewInfo.UseHighlightSearchAppearance);
          System.Text.StringBuilder sb = new System.Text.StringBuilder();
          for (int i = 0; i < matchedRanges.Count; i++)
          {
            sb.Append(e.CellText.Substring(prevIndex, matchedRanges[i].Start - prevIndex));
            sb.AppendFormat("<backcolor={0}><color={1}>",
                ColorTranslator.ToHtml(lookLikeFindResultText.BackColor),
                ColorTranslator.ToHtml(lookLikeFindResultText.ForeColor));
            sb.Append(e.CellText.Substring(matchedRanges[i].Start, matchedRanges[i].Length));
            prevIndex = matchedRanges[i].Start + matchedRanges[i].Length;
            sb.Append("</color></backcolor>");
          }
          sb.Append(e.CellText.Substring(prevIndex));
          viewInfo.CheckInfo.Caption = sb.ToString();
        }
        else
        {
          viewInfo.CheckInfo.Caption = e.CellText;
        }

        viewInfo.CheckInfo.Graphics = e.Graphics;
        viewInfo.CheckPainter.CalcObjectBounds(viewInfo.CheckInfo);
      }

      // The decorator handles each cell before the base method runs.
      if (Decorator != null)
        Decorator.CustomDrawNodeCell(e);

      base.RaiseCustomDrawNodeCell(e);
    }
    
    private void DTreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
    {
      if (e.Node.Id != VirtualNodeId)
        e.NodeImageIndex = Decorator.GetNodeSelectImageIndex(e.Node);
    }

    private void DTreeList_GetStateImage(object sender, GetStateImageEventArgs e)
    {
      if (e.Node.Id != VirtualNodeId)
        e.NodeImageIndex = Decorator.GetNodeStateImageIndex(e.Node);
    }

    public bool IsWaiting
    {
      get { return _waitHandle != null; }
    }

    /// <summary>
    /// Only the first of nested calls shows the overlay, so two BeginWait calls need two EndWait
    /// calls before it closes.
    /// </summary>
    public void BeginWait()
    {
      if (++_waitCount == 1)
        _waitHandle = WaitOverlayControl.Show(this);
    }

    public void EndWait()
    {
      // EndWait calls beyond the open count are ignored.
      if (_waitCount > 0 && --_waitCount == 0)
        WaitOverlayControl.Close(ref _waitHandle);
    }

    private FilterEdit _filterControl;

    /// <summary>
    /// Moves the ApplyFilter handler from the old editor to the new one.
    /// </summary>
    public FilterEdit FilterControl
    {
      get { return _filterControl; }
      set
      {
        if (_filterControl != value)
        {
          if (_filterControl != null)
          {
            _filterControl.ApplyFilter -= new EventHandler<ApplyFilterEventArgs>(FilterEdit_ApplyFilter);
          }

          _filterControl = value;

          if (_filterControl != null)
          {
            _filterControl.ApplyFilter += new EventHandler<ApplyFilterEventArgs>(FilterEdit_ApplyFilter);
          }
        }
      }
    }

    /// <summary>
    /// NodesFiltered is raised only after the base filtering has finished.
    /// </summary>
    public override void FilterNodes()
    {
      base.FilterNodes();

      if (NodesFiltered != null)
        NodesFiltered(this, EventArgs.Empty);
    }

    protected override void ApplyFilter(DevExpress.XtraTreeList.Nodes.TreeListNode node, ref bool expandByFilter)
    {
      base.ApplyFilter(node, ref expandByFilter);

      // In smart filter mode, a node is expanded by the filter only if it is itself visible after
      // filtering.
      if (OptionsFilter.FilterMode == DevExpress.XtraTreeList.FilterMode.Smart)
        // https://www.devexpress.com/Support/Center/Question/Details/Q621062
        expandByFilter &= node.Visible;
    }

    /// <summary>
    /// Sets the find text, counts the visible nodes among all nodes into FilteredCount, and reports
    /// AllNodesCount as the total; a focused node that stays visible after filtering is scrolled
    /// into view.
    /// </summary>
    private void FilterEdit_ApplyFilter(object sender, ApplyFilterEventArgs e)
    {
      FindFilterText = e.Value;
      e.FilteredCount = 0;

      NodesIterator.DoOperation(node =>
    {
      if (node.Visible)
        e.FilteredCount++;
    });

      e.TotalCount = AllNodesCount;

      if (FocusedNode?.Visible ?? false)
        MakeNodeVisible(FocusedNode);
    }

    /// <summary>
    /// Supplies this tree's own painter, accessible row and node types in place of the library
    /// defaults.
    /// </summary>
    protected override TreeListPainter CreatePainter()
    {
      return new DTreeListPainter();
    }

    protected override IAccessibleGridRow CreateAccessibleDataRow(int index)
    {
      return new DTreeListAccessibleDataRow(this, index);
    }

    protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner)
    {
      return new DTreeListNode(nodeID, owner);
    }

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      // A right-click without modifier keys on a row focuses that row. In multi-select mode it
      // also replaces the selection with the node unless the node is already selected, so a
      // right-click inside a selection keeps the whole selection.
      if ((Control.ModifierKeys == Keys.None) && (e.Button == System.Windows.Forms.MouseButtons.Right))
      {
        TreeListHitInfo hi = CalcHitInfo(e.Location);

        if (hi.HitInfoType == HitInfoType.Row)
        {
          if (OptionsSelection.MultiSelect && !Selection.Contains(hi.Node))
            Selection.Set(hi.Node);

          FocusedNode = hi.Node;
        }
      }

      base.OnMouseDown(e);
    }
  }
}
