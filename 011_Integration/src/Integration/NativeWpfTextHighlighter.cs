/*
 * Draws highlight markers over a Visual Studio WPF text editor by adding frozen WPF geometry
 * images to a custom adornment layer. Attach must run first, because every other member reads the
 * view fields it sets. Attach gets the text lines, resolves the WPF view through the editor
 * adapters factory, hooks layout changes and gets or creates the layer. RenderMarker turns a
 * line/column rectangle into a buffer span and adds its marker image as a text-relative adornment,
 * and ClearAdornments removes them all. When the layer is not registered, reflection into the
 * editor's internal fields inserts it next to an existing layer.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using EnvDTE;
using EnvDTE80;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.ComponentModelHost;
using System.Drawing;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text;
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.VisualStudio.Editor;
using System.Reflection;

namespace Devart.SytaTor.Integration
{
	internal class NativeWpfTextHighlighter : INativeTextHighlighter
	{
		public NativeWpfTextHighlighter()
		{
		}

		/// <summary>
		/// Native view passed to Attach; RenderMarker uses it to turn line/column pairs into buffer
		/// positions.
		/// </summary>
		IVsTextView vsTextView;
		IVsTextLines vsTextLines;
		IWpfTextView wpfTextView;
		/// <summary>
		/// Null until a layer is found; CanRender and ClearAdornments check it before touching
		/// adornments.
		/// </summary>
		IAdornmentLayer layer;

		public void Attach(IVsTextView view, DTE2 dte)
		{
			vsTextView = view;
			vsTextView.GetBuffer(out vsTextLines);
			// The adapters factory comes from the component model service, reached through the
			// DTE's COM service provider.
			var adaptersFactory = DteServices.GetService<SComponentModel, IComponentModel>(dte).GetService<IVsEditorAdaptersFactoryService>();
			wpfTextView = adaptersFactory.GetWpfTextView(vsTextView);
			wpfTextView.LayoutChanged += WpfTextView_LayoutChanged;
			layer = GetAdornmentLayer(wpfTextView);
		}

		public FrameworkElement HostElement
		{
			get { return wpfTextView.VisualElement; }
		}

		public void ClearAdornments()
		{
			if ((layer != null))
			{
				layer.RemoveAllAdornments();
			}
		}

		/// <summary>
		/// Also hands back, through the ref parameter, the span built on the view's current
		/// snapshot, so the caller can reuse it; offsets must lie inside that snapshot.
		/// </summary>
		public System.Windows.Media.Geometry GetTextGeometry(int startOffset, int endOffset, ref object snapshotSpan)
		{
			var span = new SnapshotSpan(wpfTextView.TextSnapshot, Span.FromBounds(startOffset, endOffset));
			snapshotSpan = span;
			return wpfTextView.TextViewLines.GetMarkerGeometry(span);
		}

		public void RenderMarker(Rectangle rect, Color backColor, Color borderColor, System.Drawing.Drawing2D.DashStyle borderStyle)
		{
			// Skips drawing when the view's snapshot is older than the buffer, because positions
			// taken from the current buffer would not match the lines the view has laid out.
			if (!CanRender)
				return;

			int startOffset, endOffset, pdwStartCol;

			vsTextView.GetNearestPosition(rect.Top, rect.Left, out startOffset, out pdwStartCol);
			// The virtual-space out value is not needed and is written to the same variable both
			// times.
			vsTextView.GetNearestPosition(rect.Bottom, rect.Right, out endOffset, out pdwStartCol);

			var span = new SnapshotSpan(wpfTextView.TextSnapshot, Span.FromBounds(startOffset, endOffset));

			System.Windows.Media.Geometry geomety = wpfTextView.TextViewLines.GetMarkerGeometry(span);
			if ((geomety != null))
			{
				System.Windows.Media.Brush backBrush = null;

				// Color.Empty means no fill; the fill keeps the caller's alpha, while the border
				// pen below always gets alpha 255.
				if ((backColor != Color.Empty))
				{
					backBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B));
					backBrush.Freeze();
				}

				System.Windows.Media.Pen borderPen = null;
				if ((borderColor != Color.Empty))
				{
					var borderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, borderColor.R, borderColor.G, borderColor.B));
					borderBrush.Freeze();
					borderPen = new System.Windows.Media.Pen(borderBrush, 1);

					// Dash lengths are in multiples of the 1-unit pen width; any other style, such
					// as Solid, keeps a solid pen.
					if (borderStyle == System.Drawing.Drawing2D.DashStyle.Dot)
					{
						borderPen.DashStyle = new System.Windows.Media.DashStyle(new System.Collections.Generic.List<double> { 0, 2 }, 0);
					}
					else if (borderStyle == System.Drawing.Drawing2D.DashStyle.Dash)
					{
						borderPen.DashStyle = new System.Windows.Media.DashStyle(new System.Collections.Generic.List<double> { 2, 2 }, 0);
					}
					else if (borderStyle == System.Drawing.Drawing2D.DashStyle.DashDot)
					{
						borderPen.DashStyle = new System.Windows.Media.DashStyle(new System.Collections.Generic.List<double> { 2, 2, 0, 2 }, 0);
					}
					else if (borderStyle == System.Drawing.Drawing2D.DashStyle.DashDotDot)
					{
						borderPen.DashStyle = new System.Windows.Media.DashStyle(new System.Collections.Generic.List<double> { 2, 2, 0, 2, 0, 2 }, 0);
					}

					// Frozen brushes, pens and drawings cannot be changed and need no change
					// tracking while the adornment exists.
					borderPen.Freeze();
				}

				var drawing = new System.Windows.Media.GeometryDrawing(backBrush, borderPen, geomety);
				drawing.Freeze();

				var drawing2 = new System.Windows.Media.DrawingImage(drawing);
				drawing2.Freeze();

				var img = new System.Windows.Controls.Image();
				img.Source = drawing2;

				Devart.Common.UnsafeNativeMethods.FixFPU(true);
				// The image is sized to the geometry bounds, so placing its top-left corner at
				// those bounds lines it up with the text.
				System.Windows.Controls.Canvas.SetLeft(img, geomety.Bounds.Left);
				System.Windows.Controls.Canvas.SetTop(img, geomety.Bounds.Top);

				// A text-relative adornment tied to the span is dropped by the editor when those
				// lines are laid out again; LayoutChanged lets callers draw it again.
				layer.AddAdornment(AdornmentPositioningBehavior.TextRelative, span, null, img, null);
			}
		}

		public event EventHandler LayoutChanged;

		private bool CanRender
		{
			get
			{
				// The layer must exist, the view must be open, and the view's snapshot must be the
				// buffer's current version.
				return (layer != null && !wpfTextView.IsClosed && (wpfTextView.TextBuffer.CurrentSnapshot.Version.VersionNumber == wpfTextView.TextSnapshot.Version.VersionNumber));
			}
		}

		/// <summary>
		/// Looks the layer up by name, which throws when no such layer is registered; a failed
		/// lookup falls back to inserting it by reflection. If that fails too, both exceptions are
		/// wrapped together.
		/// </summary>
		private IAdornmentLayer GetAdornmentLayer(IWpfTextView wpfTextView)
		{
			try
			{
				return wpfTextView.GetAdornmentLayer("DevartHighlightLayer");
			}
			catch (Exception ex)
			{
				try
				{
					return TryAddAdornmentLayerUnsafe(wpfTextView);
				}
				catch (Exception ex2)
				{
					throw new GetAdornmentLayerException(ex, ex2);
				}
			}
		}

		/// <summary>
		/// Reaches the factory service through the view's private field and picks one of two
		/// internal layouts, depending on whether the service has an ordered-definitions
		/// dictionary.
		/// </summary>
		private IAdornmentLayer TryAddAdornmentLayerUnsafe(IWpfTextView wpfTextView)
		{
			Type typeView = wpfTextView.GetType();

			var fieldFactoryService = typeView.GetField("_factoryService", BindingFlags.NonPublic | BindingFlags.Instance);
			var valueFactoryService = fieldFactoryService.GetValue(wpfTextView);

			var fieldOrderedViewLayerDefinitions = valueFactoryService.GetType().GetField("OrderedViewLayerDefinitions", BindingFlags.NonPublic | BindingFlags.Instance);

			if (fieldOrderedViewLayerDefinitions == null)
			{
				var fieldBaseLayer = typeView.GetField("_baseLayer", BindingFlags.NonPublic | BindingFlags.Instance);
				var valueBaseLayer = fieldBaseLayer.GetValue(wpfTextView);
				var fieldLayerRanker = valueBaseLayer.GetType().GetField("_layerRanker", BindingFlags.NonPublic | BindingFlags.Instance);
				var valueLayerRanker = fieldLayerRanker.GetValue(valueBaseLayer);
				var fieldRankedNames = valueLayerRanker.GetType().GetField("_rankedNames", BindingFlags.NonPublic | BindingFlags.Instance);
				var valueRankedNames = (System.Collections.Generic.IList<string>)fieldRankedNames.GetValue(valueLayerRanker);

				// In the ranker layout, the name goes into the ranked list just before the
				// selection highlight layer.
				valueRankedNames.Insert(valueRankedNames.IndexOf("SelectionAndProvisionHighlight"), "DevartHighlightLayer");
			}
			else
			{
				var valueOrderedViewLayerDefinitions = (System.Collections.Generic.Dictionary<string, int>)fieldOrderedViewLayerDefinitions.GetValue(valueFactoryService);

				int layerPriority;
				if (!valueOrderedViewLayerDefinitions.TryGetValue("DevartHighlightLayer", out layerPriority))
				{
					// In the dictionary layout, the new layer takes TextMarker's priority, and
					// every layer at or above it moves up one. With TextMarker=5 and another layer
					// at 6, those become 6 and 7 and the new layer gets 5.
					int textMarkerPriority = valueOrderedViewLayerDefinitions["TextMarker"];

					// Keys are copied to an array first, because the loop writes to the dictionary
					// while going through it.
					foreach (string key in valueOrderedViewLayerDefinitions.Keys.ToArray())
					{
						if (valueOrderedViewLayerDefinitions[key] >= textMarkerPriority)
						{
							valueOrderedViewLayerDefinitions[key]++;
						}
					}

					valueOrderedViewLayerDefinitions.Add("DevartHighlightLayer", textMarkerPriority);
				}
			}

			// With the name now registered, the normal lookup can find or create the layer.
			return wpfTextView.GetAdornmentLayer("DevartHighlightLayer");
		}

		/// <summary>
		/// Raises this class's event with the view as sender and no layout details.
		/// </summary>
		void WpfTextView_LayoutChanged(object sender, TextViewLayoutChangedEventArgs e)
		{
			LayoutChanged?.Invoke(sender, EventArgs.Empty);
		}

	}
}
