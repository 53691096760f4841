using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface INativeTextHighlighter
	{
		void Attach(IVsTextView view, DTE2 dte);

		FrameworkElement HostElement { get; }

		void ClearAdornments();

		System.Windows.Media.Geometry GetTextGeometry(int startOffset, int endOffset, ref object snapshotSpan);

		void RenderMarker(Rectangle rect, Color backColor, Color borderColor, DashStyle borderStyle);

		event EventHandler LayoutChanged;
	}
}
