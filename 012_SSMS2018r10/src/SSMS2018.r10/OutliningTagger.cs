/*
 * Supplies collapsible outlining regions for SQL text buffers from the parsed syntax tree, and
 * optionally merges in regions from a separately created hidden-text session adapter. A
 * window-activation handler binds the tagger to the matching code editor once. After that, each
 * Parsed event walks the tree, stores the region lines with the snapshot they belong to, and
 * raises TagsChanged over the area that changed. DoGetTags yields the adapter's tags first and
 * then builds a RegionTag for each stored region that lies in the requested range and covers more
 * than one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Integration;
using Devart.SytaTor.Integration.Text.Tagging;
using Devart.Shell;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using QWhale.Syntax;
using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Integration.Text.Tagging
{
    #region Tagging

    /// <summary>
    /// Outlining tag that starts expanded and is marked as implementation code; name is the
    /// collapsed label and hoverText the tooltip.
    /// </summary>
    public class RegionTag : OutliningRegionTag
    {
        public RegionTag(string name, string hoverText)
            : base(false, true, name, hoverText)
        {
        }
    }

    [TagType(typeof(RegionTag))]
    [Microsoft.VisualStudio.Utilities.ContentType("code")]
    public class RegionTaggerProvider : ITaggerProvider
    {
        /// <summary>
        /// The "as" cast yields null when T is not compatible with IOutliningRegionTag.
        /// </summary>
        public ITagger<T> CreateTagger<T>(ITextBuffer buffer) where T : ITag
        {
            return new OutliningTagger(buffer) as ITagger<T>;
        }
    }
    #endregion

    internal class OutliningTagger : Tagger<IOutliningRegionTag>
    {
        /// <summary>
        /// Records the first and last line of a region and the syntax node it came from; the lines
        /// are read from the node's range and used directly as snapshot line numbers.
        /// </summary>
        private class Location
        {
            public int StartLine;
            public int EndLine;
            public ISyntaxNode Node;
        }

        /// <summary>
        /// The snapshot that _lastLocations was computed against; it is replaced only together with
        /// _lastLocations after a successful parse.
        /// </summary>
        private ITextSnapshot _snapshot;
        private ICodeEditor _editor;
        /// <summary>
        /// Stays empty until the first Parsed event, so DoGetTags yields no syntax regions before
        /// then.
        /// </summary>
        private List<Location> _lastLocations;
        private readonly ITagger<IOutliningRegionTag> _originalVsHiddenTextSessionAdapter;

        public OutliningTagger(ITextBuffer buffer)
            : base(buffer)
        {
            _snapshot = buffer.CurrentSnapshot;
            ServiceManager.Windows.WindowActivated += Windows_WindowActivated;
            _lastLocations = new List<Location>();

            // On these IDE major versions, any adapter already stored under the adapter type's key
            // is removed and replaced with a fresh instance. The new instance is kept here so its
            // tags can be merged and its TagsChanged forwarded. Nothing is replaced when the type
            // cannot be loaded or no property was present.
            if (ServiceManager.Shell.IdeType == IdeType.VisualStudio)
            {
                if (ServiceManager.Shell.InitParameters.IdePlatformVersion.Major == 18 ||
                    ServiceManager.Shell.InitParameters.IdePlatformVersion.Major == 19 ||
                    ServiceManager.Shell.InitParameters.IdePlatformVersion.Major == 20)
                {
                    try
                    {
                        Type t = Type.GetType("Microsoft.VisualStudio.Editor.Implementation.VsHiddenTextSessionAdapter, Microsoft.VisualStudio.Editor.Implementation");
                        if (t != null && buffer.Properties.RemoveProperty(t))
                        {
                            _originalVsHiddenTextSessionAdapter = (ITagger<IOutliningRegionTag>)System.Activator.CreateInstance(t);
                            buffer.Properties.AddProperty(t, _originalVsHiddenTextSessionAdapter);
                            _originalVsHiddenTextSessionAdapter.TagsChanged += OriginalVsHiddenTextSessionAdapter_TagsChanged;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is only reported to analytics, leaving the adapter field null
                        // so DoGetTags skips the merge.
                        ServiceManager.Analytics.Track(new Exception("Failed to replace the VsHiddenTextSessionAdapter in text buffer properties.", ex), new { ReportToMicrosoft = false, ExceptionId = Guid.Empty });
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes from every event this instance attached to; _editor is null if no matching
        /// window was ever activated.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                ServiceManager.Windows.WindowActivated -= Windows_WindowActivated;
                if (_editor != null)
                {
                    _editor.EditorSource.Parsed -= EditorSource_Parsed;
                }
                if (_originalVsHiddenTextSessionAdapter != null)
                {
                    _originalVsHiddenTextSessionAdapter.TagsChanged -= OriginalVsHiddenTextSessionAdapter_TagsChanged;
                }
            }
        }

        /// <summary>
        /// The tags are yielded lazily, so the work runs while the caller enumerates them.
        /// </summary>
        protected override IEnumerable<ITagSpan<IOutliningRegionTag>> DoGetTags(NormalizedSnapshotSpanCollection spans)
        {
            if (!Enabled)
                yield break;

            ITextSnapshot snapshot = _snapshot;

            if (_originalVsHiddenTextSessionAdapter != null)
            {
                // Spans whose text starts with a '--' comment are not passed to the original adapter.
                var filteredSpanCollection = new List<SnapshotSpan>(spans.Count);
                foreach (var span in spans)
                {
                    SnapshotSpan viewSpan = new SnapshotSpan(span.Start, span.End);
                    viewSpan = viewSpan.TranslateTo(snapshot, SpanTrackingMode.EdgeExclusive);
                    // Example: a span whose trimmed text is "-- note" is not sent to the adapter,
                    // but "SELECT 1" is.
                    if (!viewSpan.GetText().Trim().StartsWith("--"))
                        filteredSpanCollection.Add(span);
                }
                var tags = _originalVsHiddenTextSessionAdapter.GetTags(new NormalizedSnapshotSpanCollection(filteredSpanCollection));
                foreach (var tag in tags)
                {
                    yield return tag;
                }
            }

            // Enabled is checked again because the caller may have paused between enumerating the
            // adapter's tags and the code that follows.
            if (!Enabled)
                yield break;

            // The requested spans are merged into one range from the first start to the last end,
            // then reduced to the line numbers they cover.
            SnapshotSpan spansSpan = spans[0];
            spansSpan = new SnapshotSpan(spansSpan.Start, spans[spans.Count - 1].End);
            var localSpan = spansSpan.TranslateTo(snapshot, SpanTrackingMode.EdgeExclusive);

            var firstVisibleLine = localSpan.Start.GetContainingLine().LineNumber;
            var lastVisibleLine = localSpan.End.GetContainingLine().LineNumber;

            foreach (var location in _lastLocations)
            {
                // filter out spans which are not visible
                if (location.StartLine > lastVisibleLine || location.EndLine < firstVisibleLine
                    || location.StartLine == location.EndLine)
                    continue;

                Location loc = location;

                var locationStartLine = snapshot.GetLineFromLineNumber(loc.StartLine);
                var locationEndLine = snapshot.GetLineFromLineNumber(loc.EndLine);

                var locationSpanLocal = new SnapshotSpan(locationStartLine.Start, locationEndLine.End);

                // Get collapse text from syntax tree
                string collapseText = null;
                var textAttribute = loc.Node.FindAttribute("Outline_Text");
                if (textAttribute != null)
                {
                    collapseText = (string)textAttribute.Value;
                    // Drops the first nine characters, the length of "--region" plus one
                    // separator. "--region Orders" becomes "Orders". A bare "--region" is too
                    // short to trim and then falls through to "...".
                    if (collapseText.Length > "--region".Length + 1)
                    {
                        collapseText = collapseText.Substring("--region".Length + 1);
                    }
                }
                if (String.IsNullOrEmpty(collapseText) || collapseText.Equals("--region", StringComparison.InvariantCultureIgnoreCase))
                    collapseText = "...";

                string hoverText;
                if (loc.EndLine - loc.StartLine > 20)
                {
                    locationEndLine = snapshot.GetLineFromLineNumber(loc.StartLine + 20 - 1);
                    SnapshotSpan hoverSpan = new SnapshotSpan(locationStartLine.Start, locationEndLine.End);
                    hoverText = snapshot.GetText(hoverSpan) + "...";
                }
                else hoverText = snapshot.GetText(locationSpanLocal);

                yield return new TagSpan<IOutliningRegionTag>(locationSpanLocal,
                                                              new RegionTag(collapseText, hoverText));
            }
            yield break;
        }

        /// <summary>
        /// Re-raises the adapter's change notifications as this tagger's own, so the view
        /// re-queries the merged tags.
        /// </summary>
        private void OriginalVsHiddenTextSessionAdapter_TagsChanged(object sender, SnapshotSpanEventArgs e)
        {
            OnTagsChanged(e);
        }

        /// <summary>
        /// Recollects all regions from the new tree and computes the changed range to report.
        /// </summary>
        private void EditorSource_Parsed(object sender, EventArgs e)
        {
            var tmpLocations = new List<Location>();
            ITextSnapshot newSnapshot = Buffer.CurrentSnapshot;
            GetOutliningBorders((((IDbEditorSource)_editor.EditorSource).Tree.RootNode as ISyntaxNode), tmpLocations);

            List<Span> oldSpans;
            List<Span> newSpans;
            try
            {
                // Old regions are mapped to the new snapshot before comparison. If any stored line
                // number is beyond its snapshot, the handler returns and keeps the previous state.
                oldSpans = new List<Span>(_lastLocations.Select(location => LocationSpan(location, _snapshot).TranslateTo(newSnapshot, SpanTrackingMode.EdgeExclusive).Span));
                newSpans = new List<Span>(tmpLocations.Select(location => LocationSpan(location, newSnapshot).Span));
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Tracer.WriteException(ex);
                return;
            }


            NormalizedSpanCollection oldSpanCollection = new NormalizedSpanCollection(oldSpans);
            NormalizedSpanCollection newSpanCollection = new NormalizedSpanCollection(newSpans);

            // Areas covered by old regions but by no new region.
            NormalizedSpanCollection removed = NormalizedSpanCollection.Difference(oldSpanCollection,
                                                                                   newSpanCollection);

            // The sentinels (MaxValue, -1) mean "no change" unless a removed area or a new region
            // widens them. Example: removed [100,150) with new regions starting at 40 and ending
            // at 300 gives a reported span of 40..300.
            int changeStart = int.MaxValue;
            int changeEnd = -1;

            if (removed.Count > 0)
            {
                changeStart = removed[0].Start;
                changeEnd = removed[removed.Count - 1].End;
            }

            // Uses the first and last region in the order they were collected, not necessarily the
            // smallest start or largest end.
            if (newSpans.Count > 0)
            {
                changeStart = Math.Min(changeStart, newSpans[0].Start);
                changeEnd = Math.Max(changeEnd, newSpans[newSpans.Count - 1].End);
            }

            // State is swapped before raising TagsChanged so that handlers querying tags see the
            // new regions.
            _snapshot = newSnapshot;
            _lastLocations = tmpLocations;

            if (changeStart <= changeEnd)
            {
                OnTagsChanged(new SnapshotSpanEventArgs(new SnapshotSpan(_snapshot,
                                                                         Span.FromBounds(changeStart, changeEnd))));
            }
        }

        /// <summary>
        /// Depth-first walk adding every descendant whose NodeType is 7, parents before their
        /// children. The root node itself is never added.
        /// </summary>
        private void GetOutliningBorders(ISyntaxNode node, List<Location> locations)
        {
            if (node == null || node.ChildCount == 0) return;
            foreach (ISyntaxNode childNode in node.ChildList)
            {
                if (childNode.NodeType == 7)
                {
                    locations.Add(new Location
                    {
                        StartLine = childNode.Range.StartPoint.Y,
                        EndLine = childNode.Range.EndPoint.Y,
                        Node = childNode
                    });
                }
                if (childNode.HasChildren)
                    GetOutliningBorders(childNode, locations);
            }
        }

        /// <summary>
        /// Builds a span from the start of the first line to the end of the last line, excluding
        /// the line break. GetLineFromLineNumber throws ArgumentOutOfRangeException for line
        /// numbers beyond the snapshot.
        /// </summary>
        private static SnapshotSpan LocationSpan(Location location, ITextSnapshot snapshot)
        {
            ITextSnapshotLine startLine = snapshot.GetLineFromLineNumber(location.StartLine);

            ITextSnapshotLine endLine = location.StartLine == location.EndLine
                                            ? startLine //just use already computed snapshot
                                            : snapshot.GetLineFromLineNumber(location.EndLine);

            return new SnapshotSpan(startLine.Start, endLine.End);
        }

        /// <summary>
        /// Binds once, to the first activated document window whose active editor uses this
        /// tagger's buffer. Later activations are ignored after _editor has been set.
        /// </summary>
        private void Windows_WindowActivated(IWindow window)
        {
            if (_editor == null)
            {
                if ((window as IDocumentWindow)?.Document is AddInDocument doc && (doc.ActiveTextEditor as Dev10AddInEditor)?.GetTextBuffer<ITextBuffer>() == Buffer)
                {
                    _editor = (ICodeEditor)doc.ActiveTextEditor;
                    _editor.EditorSource.Parsed += EditorSource_Parsed;
                }
            }
        }
    }
}
