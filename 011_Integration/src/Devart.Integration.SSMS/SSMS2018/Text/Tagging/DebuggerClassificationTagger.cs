/*
 * Colours the text of enabled breakpoints in a SQL editor view by tagging their spans with the
 * "breakpoint-foreground" classification. The tagger takes the AddInDocument stored in the
 * buffer's properties and asks the breakpoint manager for that document's breakpoints. It skips
 * any breakpoint whose location matches the top stack frame or the selected frame in the same
 * document. Events from the call stack and breakpoint managers call RebuildTags so the tags are
 * recomputed, and Dispose detaches those handlers. The provider creates one tagger per view, and
 * only for the view's own text buffer.
 */
using Devart.SytaTor.Debugger;
using Devart.SytaTor.Integration.Text;
using Devart.SytaTor.Integration.Text.Tagging;
using Devart.Shell;
using Devart.Shell.Debugger;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using System;
using System.Collections.Generic;
using Drawing = System.Drawing;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Tagging
{
    public class DebuggerClassificationTagger
        : ViewerTagger<DebuggerClassificationTag>
    {

        /// <summary>
        /// Shared debugger services fetched from ServiceManager in the constructor. The tagger
        /// reads their state in DoGetTags and also listens to their events, so it stays subscribed
        /// until Dispose.
        /// </summary>
        private readonly ICallStackManager callStackManager;
        private readonly IBreakpointManager breakpointManager;

        /// <summary>
        /// Resolved on first use only, when the first breakpoint tag is built, so the
        /// classification registry is not touched for buffers that never show an enabled
        /// breakpoint.
        /// </summary>
        private readonly Lazy<IClassificationType> breakpointClassificationType;

        public DebuggerClassificationTagger(ITextView view, ITextBuffer buffer) :
            base(view, buffer)
        {

            breakpointClassificationType = new Lazy<IClassificationType>(() =>
            {
                // The classification registry is reached through the package's component model
                // service, and the classification type is looked up by name.
                var model = (IComponentModel)ServiceManager.GetService<IPackageIntegration>().GetService<SComponentModel>();
                var registryService = model.GetService<IClassificationTypeRegistryService>();
                return registryService.GetClassificationType("breakpoint-foreground");
            });

            callStackManager = ServiceManager.GetService<ICallStackManager>();
            breakpointManager = ServiceManager.GetService<IBreakpointManager>();

            // Any change of the selected frame rebuilds, because both frame exclusions in
            // DoGetTags depend on the call stack state.
            callStackManager.CurrentFrameChanged += CallStackManager_CurrentFrameChanged;

            // Adding and removing share one handler because both only change the set of
            // breakpoints. All five breakpoint handlers rebuild only for breakpoints of this
            // buffer's document.
            breakpointManager.BreakpointAdded += BreakpointManager_BreakpointsSetChanged;
            breakpointManager.BreakpointRemoved += BreakpointManager_BreakpointsSetChanged;
            breakpointManager.StatusChanged += BreakpointManager_StatusChanged;
            breakpointManager.EnabledChanged += BreakpointManager_EnabledChanged;
            breakpointManager.LocationChanged += BreakpointManager_LocationChanged;
        }

        /// <summary>
        /// Base disposal runs first. Handlers are removed only on explicit disposal, matching the
        /// constructor's subscriptions, so the managers stop holding a reference to this tagger.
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
        /// Yields nothing when the buffer has no AddInDocument property. Tags are built from the
        /// whole document's breakpoint list, not only from breakpoints inside the requested spans.
        /// </summary>
        protected override IEnumerable<ITagSpan<DebuggerClassificationTag>> DoGetTags(NormalizedSnapshotSpanCollection spans)
        {
            AddInDocument document;
            if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out document))
            {
                IList<IStackFrame> frames = callStackManager.CallStack;
                IStackFrame currentFrame = callStackManager.CurrentFrame;

                Drawing.Point? currentFrameLocation = null;
                Drawing.Point? topFrameLocation = null;                

                // With no call stack, an empty one or no selected frame, both locations stay null
                // and every enabled breakpoint is tagged below.
                if (frames != null && frames.Count > 0 && currentFrame != null)
                {                    
                    // The first entry of the call stack is used as the executing frame.
                    IStackFrame topFrame = frames[0];

                    if (topFrame.DocumentContext.Document == document.Moniker)
                        topFrameLocation = topFrame.DocumentContext.StatementRange.Location;

                    // The selected frame is recorded only when it differs from the top frame, so
                    // when the top frame is selected only topFrameLocation is set.
                    if (currentFrame != topFrame && currentFrame.DocumentContext.Document == document.Moniker)
                        currentFrameLocation = currentFrame.DocumentContext.StatementRange.Location;
                }

                IList<IBreakpoint> list = breakpointManager.GetBreakpoints(document.Moniker);

                foreach (var breakpoint in list)
                {
                    if (breakpoint.Enabled)
                    {
                        // Nullable comparison: a null location never equals a breakpoint's point,
                        // so it excludes nothing. For example, if the top frame's statement starts
                        // at the same Location as a breakpoint, that breakpoint gets no colour tag
                        // while stopped there. It is tagged again after the frame changes and the
                        // tags are rebuilt.
                        if (currentFrameLocation != breakpoint.GetSpan().Location && topFrameLocation != breakpoint.GetSpan().Location)
                        {
                            // Disabled breakpoints were skipped above and get no colour. The
                            // breakpoint span is mapped onto the buffer's current snapshot at the
                            // moment tags are requested.
                            yield return new TagSpan<DebuggerClassificationTag>(Buffer.CurrentSnapshot.GetSnapshotSpan(breakpoint.GetSpan()), new DebuggerClassificationTag(breakpointClassificationType.Value));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Not filtered by document, because the frame can move into or out of this document.
        /// </summary>
        private void CallStackManager_CurrentFrameChanged(object sender, EventArgs e)
        {
            RebuildTags();
        }

        /// <summary>
        /// Rebuilds only when the added or removed breakpoint belongs to the document shown in this
        /// buffer. A buffer without an AddInDocument ignores the event.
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
        /// A moved breakpoint changes which span is coloured, so its document's buffer is retagged.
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
        /// Enabling or disabling decides whether the breakpoint is coloured at all.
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
        /// DoGetTags does not read the status, but a status change still triggers a rebuild for
        /// this document's breakpoints.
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
    /// Registered for "sql" content. Any buffer other than the view's own text buffer gets no
    /// tagger, and the as cast yields null when T does not match the tagger's tag type.
    /// </summary>
    [ContentType("sql")]
    [TagType(typeof(DebuggerClassificationTag))]
    public class DebuggerClassificationTaggerProvider
        : IViewTaggerProvider
    {

        public ITagger<T> CreateTagger<T>(ITextView textView, ITextBuffer buffer) where T : ITag
        {
            if (textView.TextBuffer != buffer)
            {
                return null;
            }

            return new DebuggerClassificationTagger(textView, buffer) as ITagger<T>;
        }

    }
}
