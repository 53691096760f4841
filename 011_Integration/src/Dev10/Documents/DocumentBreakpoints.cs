/*
 * Keeps the breakpoints of one document pinned to their text while the buffer is edited. The
 * constructor stores the document in the buffer's property bag and subscribes to the buffer's
 * Changed event and to the breakpoint manager's add and remove events. When a breakpoint is added
 * whose moniker matches this document, it gets a tracking span. On each buffer change, every
 * tracked span is mapped to the current snapshot and checked with the active code editor. The
 * breakpoint is then moved to the checked location or removed from the manager. Dispose detaches
 * all handlers and removes this document's breakpoints from the manager.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Debugger;
using Microsoft.VisualStudio.Text;

namespace Devart.SytaTor.Integration.Documents
{
    public class DocumentBreakpoints
    {
        private readonly AddInDocument document;
        private readonly ITextBuffer textBuffer;
        /// <summary>
        /// Written both by the manager's event handlers and by TextBuffer_Changed; the value is a
        /// span that follows edits to the breakpoint's text.
        /// </summary>
        private readonly ConcurrentDictionary<IBreakpoint, ITrackingSpan> breakpoints;
        private readonly IBreakpointManager breakpointManager;

        public DocumentBreakpoints(AddInDocument document, ITextBuffer textBuffer)
        {
            this.document = document;
            this.textBuffer = textBuffer;
            // Dispose removes this same type key again.
            this.textBuffer.Properties.AddProperty(typeof(AddInDocument), document);
            this.textBuffer.Changed += TextBuffer_Changed;
            breakpoints = new ConcurrentDictionary<IBreakpoint, ITrackingSpan>();
            breakpointManager = ServiceManager.GetService<IBreakpointManager>();
            breakpointManager.BreakpointAdded += BreakpointManager_BreakpointAdded;
            breakpointManager.BreakpointRemoved += BreakpointManager_BreakpointRemoved;
        }

        ~DocumentBreakpoints()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.textBuffer.Changed -= TextBuffer_Changed;
                breakpointManager.BreakpointAdded -= BreakpointManager_BreakpointAdded;
                breakpointManager.BreakpointRemoved -= BreakpointManager_BreakpointRemoved;
                // Every breakpoint still tracked here is removed from the manager;
                // BreakpointRemoved was detached just above, so these removals do not call back
                // into this instance.
                breakpointManager.RemoveBreakpoints((IBreakpoint breakpoint, ref bool breakSearch) => breakpoints.ContainsKey(breakpoint));
                textBuffer.Properties.RemoveProperty(typeof(AddInDocument));
            }
        }

        void BreakpointManager_BreakpointAdded(object sender, EventArgs<IBreakpoint> e)
        {
            // Breakpoints of other documents are ignored.
            if (e.Value.Location.DocumentMoniker == document.Moniker)
            {
                // The indexer overwrites, so adding the same breakpoint again just replaces its
                // tracking span.
                breakpoints[e.Value] = CreateTrackingSpan(e.Value.Location);
            }
        }

        void BreakpointManager_BreakpointRemoved(object sender, EventArgs<IBreakpoint> e)
        {
            ITrackingSpan trackingSpan;
            // TryRemove does nothing for breakpoints this instance never tracked.
            breakpoints.TryRemove(e.Value, out trackingSpan);
        }

        private ITrackingSpan CreateTrackingSpan(BreakpointLocation breakpointLocation)
        {
            Span editorSpan = new SnapshotSpan(textBuffer.CurrentSnapshot.GetLineFromLineNumber(breakpointLocation.EditorSpan.Top).Start + breakpointLocation.EditorSpan.X,
                textBuffer.CurrentSnapshot.GetLineFromLineNumber(breakpointLocation.EditorSpan.Bottom).Start + breakpointLocation.EditorSpan.Right).Span;
            // With EdgeExclusive, text typed exactly at either end stays outside the span.
            return textBuffer.CurrentSnapshot.CreateTrackingSpan(editorSpan, SpanTrackingMode.EdgeExclusive);
        }

        void TextBuffer_Changed(object sender, TextContentChangedEventArgs e)
        {
            // The loop runs over this copy, so concurrent adds or removes do not disturb it.
            var buffBreakpoints = breakpoints.ToArray();

            if (buffBreakpoints.Length == 0)
            {
                return;
            }
            var toRemove = new System.Collections.Generic.HashSet<IBreakpoint>();
            // Detached so that the removals made below do not re-enter BreakpointRemoved; the
            // finally block re-attaches it even if validation throws.
            breakpointManager.BreakpointRemoved -= BreakpointManager_BreakpointRemoved;
            try
            {
                var container = ServiceManager.GetContainer(document.Provider);
                for (int i = 0; i < buffBreakpoints.Length; i++)
                {
                    var breakpoint = buffBreakpoints[i];
                    Rectangle? breakpointSpan = null;
                    // An empty span, for example after the marked text was deleted, leads to
                    // removal below.
                    var breakpointEditorSpan = breakpoint.Value.GetSpan(textBuffer.CurrentSnapshot);
                    if (!breakpointEditorSpan.IsEmpty)
                    {
                        var codeEditor = document.ActiveTextEditor as ICodeEditor;
                        if (codeEditor != null)
                        {
                            var line = breakpointEditorSpan.Start.GetContainingLine();
                            // The point is built as (column within the line, line number); a null
                            // answer, or no active code editor, also means removal.
                            breakpointSpan = codeEditor.GetValidBreakpointSpan(
                            container, new Point(breakpointEditorSpan.Start.Position - line.Start.Position, line.LineNumber), false)?.ToRect();
                        }
                    }
                    if (breakpointSpan == null)
                    {
                        ITrackingSpan trackingSpan;
                        // Removed from the dictionary at once; removal from the manager is batched
                        // in the finally block.
                        breakpoints.TryRemove(breakpoint.Key, out trackingSpan);
                        toRemove.Add(breakpoint.Key);
                        continue;
                    }
                    if (breakpoint.Key.Location.EditorSpan != breakpointSpan.Value)
                    {
                        // The runtime span follows the new editor span only if the two were equal
                        // before; otherwise it is kept.
                        breakpoint.Key.Location = new BreakpointLocation(document.DocumentFactoryId, document.Moniker, breakpointSpan.Value, breakpoint.Key.Location.EditorSpan==breakpoint.Key.Location.RuntimeSpan? breakpointSpan.Value : breakpoint.Key.Location.RuntimeSpan);
                    }
                }
            }
            finally
            {
                if (toRemove.Count > 0)
                {
                    breakpointManager.RemoveBreakpoints((IBreakpoint breakpoint, ref bool breakSearch) => toRemove.Contains(breakpoint));
                }
                breakpointManager.BreakpointRemoved += BreakpointManager_BreakpointRemoved;
            }
        }
    }
}
