/*
 * Wraps the editor's outlining so that each collapse or expand raises changing and changed events
 * and moves the caret out of a range that is being collapsed. It also exposes the outline ranges
 * as a cached list of region objects. GetRegions rebuilds that cache when it is null or when the
 * editor's line count differs from the count seen at the last build. Outline notifications from
 * the editor, new outline ranges and any collapse or expand all null the cache. SetOutlineRanges
 * marks an update as pending, and IsEmpty reports true until ResetRegions clears that mark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using QWhale.Common;
using QWhale.Editor;
using QWhale.Editor.TextSource;
using QWhale.Syntax;
using IRange = QWhale.Common.IRange;

namespace Devart.Shell.LanguageService
{
    internal class CollapsibleArea : Outlining
    {
        private readonly ISyntaxEdit synEdit;
        /// <summary>
        /// Set by SetOutlineRanges and cleared by the next ResetRegions; while it is set, IsEmpty
        /// is true and ResetRegions raises no RegionsChanged.
        /// </summary>
        private bool outliningUpdating;
        /// <summary>
        /// Null means stale, and the next GetRegions call rebuilds it.
        /// </summary>
        private IList<ICollapsableRegion> cachedRegions;
        
        /// <summary>
        /// Line count at the last rebuild; a different count forces GetRegions to rebuild even when
        /// the cache was not nulled.
        /// </summary>
        private int cachedCount;

        public CollapsibleArea(ISyntaxEdit synEdit) 
            : base(synEdit)
        {
            this.synEdit = synEdit;
            this.synEdit.SourceStateChanged += SourceStateChanged;
        }
    
        #region Events

        public event EventHandler CollapsibleAreaChanging;

        public event EventHandler CollapsibleAreaChanged;

        public event EventHandler RegionsChanged;
        #endregion
        
        #region Properties

        public bool IsEmpty
        {
            get
            {
                var lines = synEdit.Lines as IStringListEx;
                return outliningUpdating || lines == null || lines.IsEmpty || !(synEdit.Lexer is ISyntaxParser) || !AllowOutlining;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Without a syntax-parser lexer the result is an empty list. The cached list is replaced
        /// only when it is null or non-empty, so repeated calls return the same empty instance.
        /// Otherwise the list is rebuilt when it is null or when the line count changed, for
        /// example from 10 to 11 after adding a line. Each outline range then becomes an
        /// OutlineRegion, and each region reads its collapsed state once, at creation. If outlining
        /// is off, the rebuilt list stays empty.
        /// </summary>
        public IList<ICollapsableRegion> GetRegions()
        {
            if (!(synEdit.Lexer is ISyntaxParser))
            {
                if (cachedRegions == null || cachedRegions.Count > 0)
                {
                    cachedRegions = new List<ICollapsableRegion>(); 
                }
            }
            else
            {
                if (cachedRegions == null || synEdit.Lines.Count != cachedCount)
                {
                    cachedCount = synEdit.Lines.Count;
                    cachedRegions = new List<ICollapsableRegion>();
                    
                    if (synEdit.Outlining != null && synEdit.Outlining.AllowOutlining)
                    {
                        var collecting = new List<QWhale.Common.IRange>();
                        synEdit.Outlining.GetOutlineRanges(collecting);

                        foreach (var o in collecting)
                        {
                            ICollapsableRegion region = new OutlineRegion(synEdit.Outlining, new TextSpan(o.StartPoint, o.EndPoint));
                            cachedRegions.Add(region);
                        }
                    }
                }
            }
            
            return cachedRegions;
        }

        /// <summary>
        /// After SetOutlineRanges this only consumes the pending-update flag. Otherwise it raises
        /// RegionsChanged, but only for a lexer that is not a syntax parser. In every case the
        /// cache is dropped.
        /// </summary>
        public void ResetRegions()
        {
            if (outliningUpdating)
                outliningUpdating = false;
            else if (!(synEdit.Lexer is ISyntaxParser))
                OnRegionsChanged();

            cachedRegions = null;
        }
        #endregion

        /// <summary>
        /// Any notification carrying the Outline bit, alone or combined with other bits,
        /// invalidates the cached regions.
        /// </summary>
        private void SourceStateChanged(object sender, NotifyEventArgs e)
        {
            if ((e.State & NotifyState.Outline) != 0)
                cachedRegions = null;
        }        

        #region IOutlining Overrides

        /// <summary>
        /// The base applies the ranges first, so RegionsChanged handlers already see the new
        /// ranges; the flag keeps IsEmpty true until ResetRegions runs.
        /// </summary>
        public override void SetOutlineRanges(IList<IRange> outlining)
        {
            base.SetOutlineRanges(outlining);
            outliningUpdating = true;
            cachedRegions = null;
            OnRegionsChanged();
        }
        
        /// <summary>
        /// Same sequence as the single-argument overload.
        /// </summary>
        public override void SetOutlineRanges(IList<IRange> outlining, bool allowOutlining)
        {
            base.SetOutlineRanges(outlining, allowOutlining);
            outliningUpdating = true;
            cachedRegions = null;
            OnRegionsChanged();
        }
        
        /// <summary>
        /// The caret is tested against the range at this line before the base collapses it. A caret
        /// strictly inside that range is then moved to the range's start point.
        /// </summary>
        public override void Collapse(int line)
        {
            if (!AllowOutlining)
               return;
            
            OnCollapsibleAreaChanging();
            IOutlineRange range = GetOutlineRange(line);
            var skipPosition = CompletelyInRange(range, synEdit.Position);
            
            base.Collapse(line);
            
            if (skipPosition)
                synEdit.Position = range.StartPoint;
            
            OnCollapsibleAreaChanged();
        }
        
        /// <summary>
        /// Only the first range in the list that strictly contains the caret is remembered, and
        /// after the base collapse the caret moves to that range's start. A null list skips the
        /// search and goes straight to the base.
        /// </summary>
        public override void FullCollapse(IList<IRange> ranges)
        {
            if (!AllowOutlining)
               return;
            
            OnCollapsibleAreaChanging();
            IRange position = null;
            if (ranges != null)
            {
                foreach (var r in ranges)
                {
                    if (CompletelyInRange(r, synEdit.Position))
                    {
                        position = r;
                        break;
                    }
                }                
            }
            
            base.FullCollapse(ranges);
            
            if (position != null)
                synEdit.Position = position.StartPoint;
            
            OnCollapsibleAreaChanged();
        }
        
        /// <summary>
        /// Unlike the other collapse overrides, this one applies no strict-containment test: the
        /// caret moves to the start of whatever range GetOutlineRange returns for the caret
        /// position.
        /// </summary>
        public override void FullCollapse()
        {
            if (!AllowOutlining)
               return;
            
            OnCollapsibleAreaChanging();
            IOutlineRange position = GetOutlineRange(synEdit.Position);
                
            base.FullCollapse();
            
            if (position != null)
                synEdit.Position = position.StartPoint;
            
            OnCollapsibleAreaChanged();
        }
        
        /// <summary>
        /// Expanding involves no caret handling; the base call is only wrapped in the changing and
        /// changed events when outlining is allowed.
        /// </summary>
        public override void Expand(int line)
        {
            if (!AllowOutlining)
               return;
            
            OnCollapsibleAreaChanging();
            base.Expand(line);
            OnCollapsibleAreaChanged();
        }
        
        public override void FullExpand(IList<IRange> ranges)
        {
            if (!AllowOutlining)
               return;
            
            OnCollapsibleAreaChanging();
            base.FullExpand(ranges);
            OnCollapsibleAreaChanged();
        }
        
        public override void FullExpand()
        {
            if (!AllowOutlining)
               return;
            
            OnCollapsibleAreaChanging();
            base.FullExpand();
            OnCollapsibleAreaChanged();
        }
        
        #endregion
        #region Virtual Methods
        /// <summary>
        /// The cache is cleared before handlers run, so a handler that calls GetRegions gets a
        /// freshly built list.
        /// </summary>
        protected virtual void OnCollapsibleAreaChanging()
        {
            cachedRegions = null;
            if (CollapsibleAreaChanging != null)
                CollapsibleAreaChanging(this, EventArgs.Empty);
        }
        
        protected virtual void OnCollapsibleAreaChanged()
        {
            if (CollapsibleAreaChanged != null)
                CollapsibleAreaChanged(this, EventArgs.Empty);
        }
        
        protected virtual void OnRegionsChanged()
        {
            if (RegionsChanged != null)
                RegionsChanged(this, EventArgs.Empty);
        }
        #endregion
        
        /// <summary>
        /// Containment is strict, so a caret on the start or end point counts as outside. Take the
        /// range (4,2)-(10,5): (5,2) is inside, (4,2) and (10,5) are outside, and (0,3) is inside
        /// because lines in the middle accept any column.
        /// </summary>
        private bool CompletelyInRange(IRange range, Point position)
        {
            if (range == null)
                return false;
            
            if (position.Y < range.StartPoint.Y || position.Y > range.EndPoint.Y)
                return false;
            
            if (position.Y == range.StartPoint.Y)
            {
                if (position.X <= range.StartPoint.X)
                    return false;
            }
            
            if (position.Y == range.EndPoint.Y)
            {
                if (position.X >= range.EndPoint.X)
                    return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Snapshot of one outline range. The collapsed flag is read from the outlining at
        /// construction and afterwards only tracks values set through IsCollapsed, keyed by the
        /// span's top line.
        /// </summary>
        private class OutlineRegion : ICollapsableRegion
        {
            private IOutlining owner;
            private bool isCollapsed;
            private TextSpan span;

            public OutlineRegion(IOutlining owner, TextSpan span)
            {
                this.owner = owner;
                this.isCollapsed = owner.IsCollapsed(span.Top);
                this.Span = span;
            }

            public bool IsCollapsed
            {
                get { return isCollapsed; }
                // The collapse or expand is forwarded to the owning outlining by the span's top
                // line before the local flag changes.
                set
                {
                    if (value)
                        owner.Collapse(Span.Top);
                    else
                        owner.Expand(Span.Top);

                    isCollapsed = value;
                }
            }

            public TextSpan Span
            {
                get { return span; }
                private set { span = value; }
            }
        }
    }
}
