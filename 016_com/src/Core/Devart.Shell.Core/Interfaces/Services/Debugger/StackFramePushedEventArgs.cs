/*
 * Event data for a pushed debugger stack frame: the frame info plus a document moniker and a
 * runtime source string, all fixed at construction and exposed read-only.
 */
using System;
using Devart.Shell.Debugger;

namespace Devart.Shell.Core.Interfaces.Services.Debugger {
  public class StackFramePushedEventArgs :EventArgs {
    readonly FrameInfo _frameInfo;
    readonly string _documentMoniker;
    readonly string _runtimeSource;

    public FrameInfo FrameInfo { get { return _frameInfo; } }
    public string DocumentMoniker { get { return _documentMoniker; } }
    public string RuntimeSource { get { return _runtimeSource; } }

    public StackFramePushedEventArgs(FrameInfo frameInfo, string documentMoniker, string runtimeSource) {
      _frameInfo = frameInfo;
      _documentMoniker = documentMoniker;
      _runtimeSource = runtimeSource;
    }
  }
}
