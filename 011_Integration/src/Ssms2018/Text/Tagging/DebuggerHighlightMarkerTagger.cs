/*
 * Produces highlight marker tags for a SQL buffer from the debugger's call stack and breakpoints.
 * DoGetTags reads the AddInDocument stored in the buffer properties. It emits a TopStackFrame tag
 * for the first stack frame and a CurrentStackFrame tag for the selected frame when either lies in
 * this document, then one tag per breakpoint of the document. Call stack and breakpoint manager
 * events trigger RebuildTags; breakpoint events are filtered to this document's breakpoints, while
 * a frame change always rebuilds.
 */
using System.Collections.Generic;
using Devart.SytaTor.Debugger;
using Devart.SytaTor.Integration.Text;
using Devart.SytaTor.Integration.Text.Tagging;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Debugger;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Tagging
{
  public class DebuggerHighlightMarkerTagger: ViewerTagger<DebuggerHighlightMarkerTag>
  {
    private readonly ICallStackManager callStackManager;
    private readonly IBreakpointManager breakpointManager;

    public DebuggerHighlightMarkerTagger(ITextView view, ITextBuffer buffer): base(view, buffer)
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
    /// Unsubscribes only on explicit disposal; otherwise the manager events would keep referencing
    /// this tagger and keep rebuilding tags after its view is gone.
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

    protected override IEnumerable<ITagSpan<DebuggerHighlightMarkerTag>> DoGetTags(NormalizedSnapshotSpanCollection spans)
    {
      if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out AddInDocument document))
      {
        ITextEditor textEditor = document.ActiveTextEditor;

        if (textEditor is ICodeEditor editor)
        {
          IList<IStackFrame> stack = callStackManager.CallStack;
          IStackFrame frame = callStackManager.CurrentFrame;

          System.Drawing.Point? currentFrameLocation = null;
          System.Drawing.Point? topFrameLocation = null;

          // Both frame tags need a non-empty stack and a selected frame, and stack[0] is treated
          // as the top frame.
          if (stack != null && stack.Count > 0 && frame != null)
          {
            IStackFrame top = stack[0];

            if (top.DocumentContext.Document == document.Moniker)
            {
              topFrameLocation = top.DocumentContext.StatementRange.Location;

              // The tag span is snapped through ValidateFrameSpan, but topFrameLocation keeps the
              // raw statement start, and that raw start is what breakpoints are compared against
              // below.
              yield return new TagSpan<DebuggerHighlightMarkerTag>(
                Buffer.CurrentSnapshot.GetSnapshotSpan(ValidateFrameSpan(editor, document, top.DocumentContext.StatementRange)),
                new DebuggerHighlightMarkerTag(TextMarkerType.TopStackFrame));
            }

            // This is a reference comparison: when the selected frame is the top frame, only the
            // TopStackFrame tag is emitted.
            if (frame != top && frame.DocumentContext.Document == document.Moniker)
            {
              currentFrameLocation = frame.DocumentContext.StatementRange.Location;

              yield return new TagSpan<DebuggerHighlightMarkerTag>(
                Buffer.CurrentSnapshot.GetSnapshotSpan(ValidateFrameSpan(editor, document, frame.DocumentContext.StatementRange)),
                new DebuggerHighlightMarkerTag(TextMarkerType.CurrentStackFrame));
            }
          }
          
          IList<IBreakpoint> breakpoints = breakpointManager.GetBreakpoints(document.Moniker);

          foreach (IBreakpoint breakpoint in breakpoints)
          {
            System.Drawing.Rectangle range = breakpoint.GetSpan();

            // A breakpoint that starts exactly where a frame statement starts is skipped, so only
            // the frame marker shows: a breakpoint at (0, 5) with the top frame statement at (0,
            // 5) yields just the TopStackFrame tag.
            if (currentFrameLocation != range.Location && topFrameLocation != range.Location)
            {
              TextMarkerType type = TextMarkerType.Breakpoint;

              // Disabled takes precedence over status: a disabled breakpoint with Error status is
              // tagged DisabledBreakpoint, and an enabled one with a status other than Warning or
              // Error stays Breakpoint.
              if (!breakpoint.Enabled)
              {
                type = TextMarkerType.DisabledBreakpoint;
              }
              else if (breakpoint.Status == BreakpointStatus.Warning)
              {
                type = TextMarkerType.WarningBreakpoint;
              }
              else if (breakpoint.Status == BreakpointStatus.Error)
              {
                type = TextMarkerType.ErrorBreakpoint;
              }

              // Breakpoint spans are used as stored, without the validation applied to frame
              // spans.
              yield return new TagSpan<DebuggerHighlightMarkerTag>(
                Buffer.CurrentSnapshot.GetSnapshotSpan(range),
                new DebuggerHighlightMarkerTag(type));
            }
          }
        }
      }
    }

    /// <summary>
    /// There is no document filter here, because a frame moving out of this document must also
    /// remove its tags.
    /// </summary>
    private void CallStackManager_CurrentFrameChanged(object sender, System.EventArgs e)
    {
      RebuildTags();
    }

    /// <summary>
    /// Shared by add and remove; only breakpoints whose document moniker matches this buffer's
    /// document cause a rebuild.
    /// </summary>
    private void BreakpointManager_BreakpointsSetChanged(object sender, EventArgs<IBreakpoint> e)
    {
      if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out AddInDocument document))
      {
        if (e.Value.GetDocumentMoniker() == document.Moniker)
        {
          RebuildTags();
        }
      }
    }

    private void BreakpointManager_LocationChanged(object sender, ObjectChangedEventArgs<IBreakpoint, BreakpointLocation> e)
    {
      if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out AddInDocument document))
      {
        if (e.Item.GetDocumentMoniker() == document.Moniker)
        {
          RebuildTags();
        }
      }
    }

    private void BreakpointManager_EnabledChanged(object sender, ObjectChangedEventArgs<IBreakpoint, bool> e)
    {
      if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out AddInDocument document))
      {
        if (e.Item.GetDocumentMoniker() == document.Moniker)
        {
          RebuildTags();
        }
      }
    }

    private void BreakpointManager_StatusChanged(object sender, ObjectChangedEventArgs<IBreakpoint, BreakpointStatus> e)
    {
      if (Buffer.Properties.TryGetProperty(typeof(AddInDocument), out AddInDocument document))
      {
        if (e.Item.GetDocumentMoniker() == document.Moniker)
        {
          RebuildTags();
        }
      }
    }

    /// <summary>
    /// Asks the editor for the valid breakpoint span at the frame's start; when it returns none,
    /// the raw frame range is used unchanged.
    /// </summary>
    private static System.Drawing.Rectangle ValidateFrameSpan(ICodeEditor editor, AddInDocument document, System.Drawing.Rectangle frameSpan)
    {
      return editor.GetValidBreakpointSpan(ServiceManager.GetContainer(document.Provider), frameSpan.Location, true)?.ToRect() ?? frameSpan;
    }
  }

  /// <summary>
  /// Creates one tagger per view and buffer pair for sql content; the as cast yields null when the
  /// tagger is not an ITagger&lt;T&gt; for the requested T.
  /// </summary>
  [ContentType("sql")]
  [TagType(typeof(DebuggerHighlightMarkerTag))]
  public class DebuggerHighlightMarkerTaggerProvider: IViewTaggerProvider
  {
    public ITagger<T> CreateTagger<T>(ITextView textView, ITextBuffer buffer)
      where T : ITag
    {
      return new DebuggerHighlightMarkerTagger(textView, buffer) as ITagger<T>;
    }
  }
}
