/*
 * Supplies margin glyph tags for breakpoints and debugger frame positions in SQL buffers. For the
 * document stored as AddInDocument in the buffer properties, DoGetTags yields tags for each
 * breakpoint's line, chosen by the breakpoint's enabled flag and status. It then yields a tag for
 * the top stack frame's line and one for the selected frame's line, when those frames point into
 * this document. Call stack and breakpoint events trigger RebuildTags, with breakpoint events
 * filtered to this document, and Dispose unsubscribes them. The provider creates a tagger for each
 * sql buffer, with no view involved.
 */
using Devart.SytaTor.Debugger;
using Devart.SytaTor.Integration.Text;
using Devart.SytaTor.Integration.SSMS2018.Text.Editor;
using Devart.Shell;
using Devart.Shell.Debugger;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Tagging
{
    public class DebuggerGlyphTagger
        : SytaTor.Integration.Text.Tagging.Tagger<DebuggerGlyphTag>
    {
        /// <summary>
        /// Obtained once from ServiceManager. Their events are subscribed in the constructor and
        /// removed in Dispose.
        /// </summary>
        private readonly ICallStackManager callStackManager;
        private readonly IBreakpointManager breakpointManager;

        /// <summary>
        /// Takes no view; only the buffer and the debugger services decide its tags.
        /// </summary>
        public DebuggerGlyphTagger(ITextBuffer buffer) :
            base(buffer)
        {
            callStackManager = ServiceManager.GetService<ICallStackManager>();
            breakpointManager = ServiceManager.GetService<IBreakpointManager>();

            callStackManager.CurrentFrameChanged += CallStackManager_CurrentFrameChanged;

            breakpointManager.BreakpointAdded += BreakpointManager_BreakpointsSetChanged;
            breakpointManager.BreakpointRemoved += BreakpointManager_BreakpointsSetChanged;
            breakpointManager.StatusChanged += BreakpointManager_StatusChanged;
            breakpointManager.EnabledChanged += BreakpointManager_EnabledChanged;
            breakpointManager.LocationChanged += BreakpointManager_LocationChanged;
        }

        /// <summary>
        /// Calls the base first, then detaches the handlers attached in the constructor. When
        /// isDisposing is false, the handlers are left attached.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            if (isDisposing)
            {
                callStackManager.CurrentFrameChanged -= CallStackManager_CurrentFrameChanged;

                breakpointManager.BreakpointAdded -= BreakpointManager_BreakpointsSetChanged;
                breakpointManager.BreakpointRemoved -= BreakpointManager_BreakpointsSetChanged;
                breakpointManager.StatusChanged -= BreakpointManager_StatusChanged;
                breakpointManager.EnabledChanged -= BreakpointManager_EnabledChanged;
                breakpointManager.LocationChanged -= BreakpointManager_LocationChanged;
            }
        }

        /// <summary>
        /// Tags are yielded in order: breakpoints first, then the top frame, then the selected
        /// frame, so one line can receive several glyph tags. Nothing is yielded if the buffer has
        /// no AddInDocument.
        /// </summary>
        protected override IEnumerable<ITagSpan<DebuggerGlyphTag>> DoGetTags(NormalizedSnapshotSpanCollection spans)
        {
            AddInDocument document;
            if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out document))
            {
                IList<IBreakpoint> list = breakpointManager.GetBreakpoints(document.Moniker);
                ITextSnapshotLine line;

                foreach (var breakpoint in list)
                {
                    // Only the breakpoint's line matters here, taken from the Y of its span, so
                    // the glyph marks the line and not the exact statement.
                    line = Buffer.CurrentSnapshot.GetLineFromLineNumberSafe(breakpoint.GetSpan().Y);
                    // The default for an enabled breakpoint whose status is neither DataBound nor
                    // Inactive.
                    TextMarkerType type = TextMarkerType.BreakpointDarkText;

                    // Disabled takes precedence over any status. For example, a disabled
                    // breakpoint whose status is DataBound still gets StaticBreakpointDarkText.
                    if (!breakpoint.Enabled)
                    {
                        type = TextMarkerType.StaticBreakpointDarkText;
                    }
                    else if (breakpoint.Status == BreakpointStatus.DataBound)
                    {
                        type = TextMarkerType.ActiveBreakpointDarkText;
                    }
                    else if (breakpoint.Status == BreakpointStatus.Inactive)
                    {
                        type = TextMarkerType.ErrorBreakpointDarkText;
                    }

                    // Each tag covers the requested span itself, not the breakpoint line, and one
                    // tag is produced for each requested span that touches the line. With
                    // requested spans 0–10 and 10–20 and a line occupying positions 5–15, two tags
                    // are yielded for that breakpoint.
                    foreach (var span in spans)
                    {
                        if (span.IntersectsWith(line.Extent))
                        {
                            yield return new TagSpan<DebuggerGlyphTag>(span, new DebuggerGlyphTag(type));
                        }
                    }
                }

                // Frame data is read after the breakpoint loop, so frame glyphs come after the
                // breakpoint glyphs for the same line.
                IList<IStackFrame> frames = callStackManager.CallStack;
                IStackFrame currentFrame = callStackManager.CurrentFrame;

                // No frame glyphs are produced unless there is a non-empty call stack and a
                // selected frame.
                if (frames != null && frames.Count > 0 && currentFrame != null)
                {
                    IStackFrame topFrame = frames[0];

                    // A frame is matched to this buffer by comparing its document with the
                    // AddInDocument moniker.
                    if (topFrame.DocumentContext.Document == document.Moniker)
                    {
                        // The executing top frame's line is marked with the DataTip marker type.
                        line = Buffer.CurrentSnapshot.GetLineFromLineNumberSafe(topFrame.DocumentContext.StatementRange.Y);

                        foreach (var span in spans)
                        {
                            if (span.IntersectsWith(line.Extent))
                            {
                                yield return new TagSpan<DebuggerGlyphTag>(span, new DebuggerGlyphTag(TextMarkerType.DataTip));
                            }
                        }
                    }

                    // Highlights the statement on the call stack being examined, but not executed.
                    if (currentFrame != topFrame && currentFrame.DocumentContext.Document == document.Moniker)
                    {
                        // The selected frame's line is marked with ImportedBlame. The condition
                        // above skips it when the selected frame is the top frame, so one frame
                        // never gets both glyphs.
                        line = Buffer.CurrentSnapshot.GetLineFromLineNumberSafe(currentFrame.DocumentContext.StatementRange.Y);

                        foreach (var span in spans)
                        {
                            if (span.IntersectsWith(line.Extent))
                            {
                                yield return new TagSpan<DebuggerGlyphTag>(span, new DebuggerGlyphTag(TextMarkerType.ImportedBlame));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds for any frame change regardless of document, since the old or new frame may lie
        /// in this buffer.
        /// </summary>
        private void CallStackManager_CurrentFrameChanged(object sender, EventArgs e)
        {
            RebuildTags();
        }

        /// <summary>
        /// Only breakpoints of this buffer's document cause a rebuild; the other breakpoint
        /// handlers apply the same filter.
        /// </summary>
        private void BreakpointManager_BreakpointsSetChanged(object sender, EventArgs<IBreakpoint> e)
        {
            AddInDocument document;
            if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out document))
            {
                if (e.Value.GetDocumentMoniker() == document.Moniker)
                {
                    RebuildTags();
                }
            }
        }

        /// <summary>
        /// A moved breakpoint changes which line carries its glyph.
        /// </summary>
        private void BreakpointManager_LocationChanged(object sender, ObjectChangedEventArgs<IBreakpoint, BreakpointLocation> e)
        {
            AddInDocument document;
            if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out document))
            {
                if (e.Item.GetDocumentMoniker() == document.Moniker)
                {
                    RebuildTags();
                }
            }
        }

        /// <summary>
        /// The enabled state decides whether the static glyph type is used.
        /// </summary>
        private void BreakpointManager_EnabledChanged(object sender, ObjectChangedEventArgs<IBreakpoint, bool> e)
        {
            AddInDocument document;
            if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out document))
            {
                if (e.Item.GetDocumentMoniker() == document.Moniker)
                {
                    RebuildTags();
                }
            }
        }

        /// <summary>
        /// The status chooses among the active, error and plain breakpoint glyph types.
        /// </summary>
        private void BreakpointManager_StatusChanged(object sender, ObjectChangedEventArgs<IBreakpoint, BreakpointStatus> e)
        {
            AddInDocument document;
            if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out document))
            {
                if (e.Item.GetDocumentMoniker() == document.Moniker)
                {
                    RebuildTags();
                }
            }
        }
    }

    /// <summary>
    /// Registered for sql content; it creates a tagger for every buffer it is asked about. The as
    /// cast yields null when T does not match the tagger's tag type.
    /// </summary>
    [ContentType("sql")]
    [TagType(typeof(DebuggerGlyphTag))]
    public class DebuggerGlyphTaggerProvider
        : ITaggerProvider
    {

        public ITagger<T> CreateTagger<T>(ITextBuffer buffer) where T : ITag
        {
            return new DebuggerGlyphTagger(buffer) as ITagger<T>;
        }

    }
}
