// Stand-in for QWhale.Editor.Outlining (the QWhale editor's outlining, not served): the outline ranges of an edit and which of them are collapsed.
// Collapsing only keeps the state: the text box the stand-in edit is built on does not hide lines.
using System.Collections.Generic;
using System.Drawing;
using QWhale.Common;
using QWhale.Editor.TextSource;

namespace QWhale.Editor
{
  public interface IOutlineRange : IRange
  {
    bool Visible { get; set; }
  }

  public interface IOutlining
  {
    bool AllowOutlining { get; set; }

    void GetOutlineRanges(IList<IRange> ranges);

    void SetOutlineRanges(IList<IRange> ranges);

    void SetOutlineRanges(IList<IRange> ranges, bool allowOutlining);

    IOutlineRange GetOutlineRange(int line);

    IOutlineRange GetOutlineRange(Point position);

    bool IsCollapsed(int line);

    void Collapse(int line);

    void Expand(int line);

    void FullCollapse();

    void FullCollapse(IList<IRange> ranges);

    void FullExpand();

    void FullExpand(IList<IRange> ranges);
  }

  public class Outlining : IOutlining
  {
    private class OutlineRange : Range, IOutlineRange
    {
      public OutlineRange(IRange range)
        : base(range.StartPoint, range.EndPoint)
      {
        Visible = true;
      }

      public bool Visible { get; set; }
    }

    private readonly ISyntaxEdit owner;
    private readonly List<OutlineRange> ranges = new List<OutlineRange>();

    public Outlining(ISyntaxEdit owner)
    {
      this.owner = owner;
      AllowOutlining = true;
    }

    public bool AllowOutlining { get; set; }

    public void GetOutlineRanges(IList<IRange> result)
    {
      foreach (OutlineRange range in ranges)
        result.Add(range);
    }

    public virtual void SetOutlineRanges(IList<IRange> outlining)
    {
      SetRanges(outlining);
    }

    public virtual void SetOutlineRanges(IList<IRange> outlining, bool allowOutlining)
    {
      AllowOutlining = allowOutlining;
      SetRanges(outlining);
    }

    private void SetRanges(IList<IRange> outlining)
    {
      var collapsed = new HashSet<int>();
      foreach (OutlineRange range in ranges)
        if (!range.Visible)
          collapsed.Add(range.StartPoint.Y);
      ranges.Clear();
      foreach (IRange range in outlining)
        ranges.Add(new OutlineRange(range) { Visible = !collapsed.Contains(range.StartPoint.Y) });
      Notify();
    }

    public IOutlineRange GetOutlineRange(int line)
    {
      return ranges.Find(r => r.StartPoint.Y == line) ?? GetOutlineRange(new Point(int.MaxValue, line));
    }

    public IOutlineRange GetOutlineRange(Point position)
    {
      OutlineRange result = null;
      foreach (OutlineRange range in ranges)
      {
        bool inside = (position.Y > range.StartPoint.Y || (position.Y == range.StartPoint.Y && position.X >= range.StartPoint.X)) &&
          (position.Y < range.EndPoint.Y || (position.Y == range.EndPoint.Y && position.X <= range.EndPoint.X));
        if (inside && (result == null || range.StartPoint.Y >= result.StartPoint.Y))
          result = range;
      }
      return result;
    }

    public bool IsCollapsed(int line)
    {
      var range = ranges.Find(r => r.StartPoint.Y == line);
      return range != null && !range.Visible;
    }

    public virtual void Collapse(int line)
    {
      SetVisible(GetOutlineRange(line), false);
    }

    public virtual void Expand(int line)
    {
      SetVisible(GetOutlineRange(line), true);
    }

    public virtual void FullCollapse()
    {
      SetAllVisible(false);
    }

    public virtual void FullCollapse(IList<IRange> list)
    {
      foreach (IRange range in list)
        SetVisible(GetOutlineRange(range.StartPoint.Y), false);
    }

    public virtual void FullExpand()
    {
      SetAllVisible(true);
    }

    public virtual void FullExpand(IList<IRange> list)
    {
      foreach (IRange range in list)
        SetVisible(GetOutlineRange(range.StartPoint.Y), true);
    }

    private void SetAllVisible(bool visible)
    {
      foreach (OutlineRange range in ranges)
        range.Visible = visible;
      Notify();
    }

    private void SetVisible(IOutlineRange range, bool visible)
    {
      if (range == null)
        return;
      range.Visible = visible;
      Notify();
    }

    private void Notify()
    {
      (owner as SyntaxEdit)?.OnSourceStateChanged(new NotifyEventArgs(NotifyState.Outline));
    }
  }
}
