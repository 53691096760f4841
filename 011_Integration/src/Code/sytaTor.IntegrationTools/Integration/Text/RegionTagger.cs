/*
 * Supplies collapsible outlining tags for a text buffer by combining tags from a native
 * hidden-text adapter with regions taken from a parsed syntax tree. On some IDE platform versions,
 * the constructor puts a new adapter instance into the buffer properties and forwards that
 * adapter's change events. The tagger attaches to its editor lazily: when a window whose editor
 * owns this buffer is activated, it subscribes to that editor source's Parsed event. Each parse
 * rebuilds the region list, replaces the snapshot and the regions together, and raises TagsChanged
 * over the affected range. DoGetTags then yields the native tags followed by the tagger's own
 * regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Devart.SytaTor.Integration;
using Devart.Shell;
using Devart.Shell.Studio;
using QWhale.Syntax;

namespace Devart.SytaTor.SqlComplete.Integration.Text.Tagging
{
	class RegionTagger : Devart.SytaTor.Integration.Text.Tagging.Tagger<IOutliningRegionTag>
	{
		#region Private members

		/// <summary>
		/// Snapshot that the line numbers in regions refer to; Source_Parsed replaces it together
		/// with regions.
		/// </summary>
		private ITextSnapshot snapshot;
		/// <summary>
		/// Stays null until Windows_WindowActivated finds the editor for this buffer; once set, it
		/// is not looked up again.
		/// </summary>
		private ICodeEditor editor;
		private List<Region> regions;

        private const string regionHeader = "--region";
        private const string dottedText = "...";
        /// <summary>
        /// Syntax nodes whose NodeType equals this value become regions in BuildRegions.
        /// </summary>
        private const int regionNodeType = 7;
        /// <summary>
        /// A region spanning more than this many lines gets a collapsed hint cut to this many lines
        /// plus the dotted text.
        /// </summary>
        private const int maxHintLinesCount = 20;

        /// <summary>
        /// Stays null unless the constructor's replacement of the adapter succeeded.
        /// </summary>
        private readonly ITagger<IOutliningRegionTag> nativeOutlineTagger;

		#endregion

		public RegionTagger(ITextBuffer buffer)
			: base(buffer)
		{
			snapshot = buffer.CurrentSnapshot;
			ServiceManager.Windows.WindowActivated += Windows_WindowActivated;

            regions = new List<Region>();

            if (ServiceManager.Shell.IdeType == IdeType.VisualStudio)
            {
                // The adapter replacement is attempted only for these platform major versions.
                if (ServiceManager.Shell.InitParameters.IdePlatformVersion.Major == 18 ||
                    ServiceManager.Shell.InitParameters.IdePlatformVersion.Major == 19 ||
                    ServiceManager.Shell.InitParameters.IdePlatformVersion.Major == 20)
                {
                    try
                    {
                        Type t = Type.GetType("Microsoft.VisualStudio.Editor.Implementation.VsHiddenTextSessionAdapter, Microsoft.VisualStudio.Editor.Implementation");
                        // RemoveProperty returns true only if the buffer had an entry keyed by
                        // this type; only then is a new instance created and stored under the same
                        // key, so the buffer and this tagger share it.
                        if (t != null && buffer.Properties.RemoveProperty(t))
                        {
                            nativeOutlineTagger = (ITagger<IOutliningRegionTag>)Activator.CreateInstance(t);

                            buffer.Properties.AddProperty(t, nativeOutlineTagger);
                            nativeOutlineTagger.TagsChanged += NativeTagsChanged;
                        }
                    }
                    catch (Exception e)
                    {
                        // On failure the error is tracked and the tagger continues with only its
                        // own regions.
                        ServiceManager.Analytics.Track(new Exception("Failed to replace the VsHiddenTextSessionAdapter in text buffer properties.", e), new { IsSilent = false, SessionId = Guid.Empty });
                    }
                }
            }
		}

		protected override void Dispose(bool isDisposing)
		{
			base.Dispose(isDisposing);

			if (isDisposing)
			{
				ServiceManager.Windows.WindowActivated -= Windows_WindowActivated;

				if (editor != null)
				{
					// Unsubscribes only if a window activation ever attached the editor.
					editor.EditorSource.Parsed -= Source_Parsed;
				}

                if (nativeOutlineTagger != null)
                {
                    nativeOutlineTagger.TagsChanged -= NativeTagsChanged;
                }
			}
		}

        protected override IEnumerable<ITagSpan<IOutliningRegionTag>> DoGetTags(NormalizedSnapshotSpanCollection spans)
        {
            if (!Enabled)
                yield break;

            // Reads the field once so every span in this call is translated against the same
            // snapshot.
            ITextSnapshot snapshot = this.snapshot;

            if (nativeOutlineTagger != null)
            {
                List<SnapshotSpan> updatedSpans = new List<SnapshotSpan>(spans.Count);
                foreach (var span in spans)
                {
                    var newSpan = new SnapshotSpan(span.Start, span.End);
                    newSpan = newSpan.TranslateTo(snapshot, SpanTrackingMode.EdgeExclusive);
                    // Spans whose trimmed text starts with "--" are withheld from the native
                    // tagger, so it does not outline those lines; the original, untranslated span
                    // is passed on.
                    if (!newSpan.GetText().Trim().StartsWith("--"))
                    {
                        updatedSpans.Add(span);
                    }
                }

                foreach (var tag in nativeOutlineTagger.GetTags(new NormalizedSnapshotSpanCollection(updatedSpans)))
                {
                    yield return tag;
                }
            }

            // Checked again because the iterator runs lazily, and Enabled may change while native
            // tags are being consumed.
            if (!Enabled)
                yield break;

            // Only the line range from the first to the last requested span is used, to skip
            // regions outside it.
            SnapshotSpan entire = new SnapshotSpan(spans[0].Start, spans[spans.Count - 1].End).TranslateTo(snapshot, SpanTrackingMode.EdgeExclusive);
            int startLineNumber = entire.Start.GetContainingLine().LineNumber;
            int endLineNumber = entire.End.GetContainingLine().LineNumber;

            foreach (var region in regions)
            {
                if (region.StartLine > endLineNumber ||
                    region.EndLine < startLineNumber ||
                    region.StartLine == region.EndLine)
                {
                    continue;
                }

                var startLine = snapshot.GetLineFromLineNumber(region.StartLine);
                var endLine = snapshot.GetLineFromLineNumber(region.EndLine);
                var collapseSpan = new SnapshotSpan(startLine.Start, endLine.End);

                ISyntaxAttribute outlineHint = region.Node.FindAttribute("Outline_Text");
                string hint = null;
                if (outlineHint != null)
                {
                    hint = (string)outlineHint.Value;
                    // Strips the header plus one separator character: "--region Foo" (12 chars)
                    // exceeds 9, so it becomes "Foo". A bare "--region" stays unchanged and is
                    // then replaced by the dotted text.
                    if (hint.Length > regionHeader.Length + 1)
                    {
                        hint = hint.Substring(regionHeader.Length + 1);
                    }
                }
                if (string.IsNullOrEmpty(hint) || hint.Equals(regionHeader, StringComparison.InvariantCultureIgnoreCase))
                {
                    hint = dottedText;
                }

                string collapsedHint;
                if (region.EndLine - region.StartLine > maxHintLinesCount)
                {
                    endLine = snapshot.GetLineFromLineNumber(region.StartLine + maxHintLinesCount - 1);
                    var shortRegionSpan = new SnapshotSpan(startLine.Start, endLine.End);
                    collapsedHint = snapshot.GetText(shortRegionSpan) + dottedText;
                }
                else
                {
                    collapsedHint = snapshot.GetText(collapseSpan);
                }

                yield return new TagSpan<IOutliningRegionTag>(collapseSpan, new RegionTag(hint, collapsedHint));
            }
        }

        private void NativeTagsChanged(object sender, SnapshotSpanEventArgs e)
        {
            OnTagsChanged(e);
        }

		private void Source_Parsed(object sender, EventArgs e)
		{
            List<Region> newRegions = new List<Region>();
            ITextSnapshot newSnapshot = Buffer.CurrentSnapshot;

            // Collects regions from the whole tree on each parse, not just the edited part.
            BuildRegions(((IDbEditorSource)editor.EditorSource).Tree.RootNode as ISyntaxNode, newRegions);

            List<Span> oldSpans;
            List<Span> newSpans;
            
            try
            {
                // Old regions are built on their own snapshot and then translated to the new one
                // so both lists can be compared in current positions. A line number outside a
                // snapshot throws, and the update is abandoned with the old regions kept.
                oldSpans =
                    new List<Span>(regions.Select(r => AsSnapshotSpan(r, this.snapshot).TranslateTo(newSnapshot, SpanTrackingMode.EdgeExclusive).Span));
                newSpans =
                    new List<Span>(newRegions.Select(r => AsSnapshotSpan(r, newSnapshot).Span));
            }
            catch (ArgumentOutOfRangeException e1)
            {
                Devart.Shell.Common.Tracer.WriteException(e1);
                return;
            }

            var oldSpanCollection = new NormalizedSpanCollection(oldSpans);
            var newSpanCollection = new NormalizedSpanCollection(newSpans);

            // Text covered by old regions but not by new ones; tags there must be refreshed.
            NormalizedSpanCollection removed = NormalizedSpanCollection.Difference(oldSpanCollection, newSpanCollection);

            // These sentinels leave changeStart greater than changeEnd when nothing changed, which
            // suppresses the event below.
            int changeStart = int.MaxValue;
            int changeEnd = -1;

            if (removed.Count > 0)
            {
                changeStart = removed[0].Start;
                changeEnd = removed[removed.Count - 1].End;
            }

            if (newSpans.Count > 0)
            {
                // Widens the range by the first and last new spans as listed, so the event is
                // raised whenever any region exists.
                changeStart = Math.Min(changeStart, newSpans[0].Start);
                changeEnd = Math.Max(changeEnd, newSpans[newSpans.Count - 1].End);
            }

            // The fields are swapped before raising the event so that GetTags calls made in
            // response see the new regions.
            snapshot = newSnapshot;
            regions = newRegions;

            if (changeStart <= changeEnd)
            {
                OnTagsChanged(new SnapshotSpanEventArgs(new SnapshotSpan(snapshot, Span.FromBounds(changeStart, changeEnd))));
            }
		}

        private void BuildRegions(ISyntaxNode node, List<Region> newRegions)
        {
            // Recurses depth-first and collects nested regions as well as top-level ones, in tree
            // order.
            if (node == null || node.ChildCount == 0)
                return;

            foreach (ISyntaxNode child in node.ChildList)
            {
                if (child.NodeType == regionNodeType)
                {
                    // The node range's Y coordinates are used directly as snapshot line numbers.
                    newRegions.Add(new Region()
                                       {StartLine = child.Range.StartPoint.Y, EndLine = child.Range.EndPoint.Y, Node = child});
                }
				
                if (child.HasChildren)
                {
                    BuildRegions(child, newRegions);
                }
            }
        }
		
		#region Helpers
		
        private static SnapshotSpan AsSnapshotSpan(Region region, ITextSnapshot snapshot)
        {
            var startLine = snapshot.GetLineFromLineNumber(region.StartLine);
            // A single-line region reuses its start line rather than looking it up again.
            var endLine = (region.StartLine == region.EndLine) ? startLine : snapshot.GetLineFromLineNumber(region.EndLine);
            return new SnapshotSpan(startLine.Start, endLine.End);
        }
		
		#endregion

		#region Event handlers

		private void Windows_WindowActivated(IWindow activeWindow)
		{
			// Attaches only once; later activations are ignored after an editor is found.
			if (editor == null)
			{
				AddInDocument document = (activeWindow as IDocumentWindow)?.Document as AddInDocument;

				// The editor is matched by buffer identity, so only the window showing this buffer
				// attaches.
				if (document != null && (document.ActiveTextEditor as Dev10AddInEditor)?.GetTextBuffer<ITextBuffer>() == Buffer)
				{
					editor = (ICodeEditor)document.ActiveTextEditor;
					editor.EditorSource.Parsed += Source_Parsed;
				}
			}
		}

		#endregion

        #region Nested types

        /// <summary>
        /// Line numbers here are valid for the snapshot field that was current when the region was
        /// built.
        /// </summary>
        private class Region
        {
            public int StartLine;
            public int EndLine;
            public ISyntaxNode Node;
        }

        #endregion
	}
}
