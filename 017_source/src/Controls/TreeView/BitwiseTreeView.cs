/*
 * Paints and measures tree nodes for a Crownwood TreeControl, handing nodes whose Tag is a
 * Devart.Shell.INode to a controller named by NodeControllerAttribute on the node's type.
 * Controllers are created by reflection and cached per INode, with failures cached as null, so
 * nodes without one fall back to base drawing and measuring. A controller works through a
 * NodeGraphics adapter that wraps a DevExpress GraphicsCache. The adapter routes image, checkbox,
 * text, focus and colour requests back to the private helpers here, which shrink a shared bounds
 * rectangle as each element is laid out left to right.
 */
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace QeIB
{
	internal class ControllerNodeVC : LYfS
	{
		public override void AfterLabelEdit(TreeControl tree, Node node)
		{
			Devart.Shell.INode iNode = node.Tag as Devart.Shell.INode;
			// Only controller-driven nodes clear the cached size of every parent node before the
			// whole tree is recalculated and redrawn.
			if (iNode != null && this.GetController(iNode) != null)
			{
				foreach (object parentNode in node.ParentNodes)
				{
					((Node)parentNode).Cache.InvalidateSize();
				}
			}
			tree.CalculateAllNodes();
			tree.InvalidateNodeDrawing();
		}

		public override void Draw(TreeControl tree, Node node, Graphics graphics, Rectangle bounds, int leftOffset, int rightOffset)
		{
			// The shared StringFormat is also the default format for NodeGraphics.DrawText, so
			// controller text is trimmed with an ellipsis too.
			DefaultNodeVC.cYNG.Trimming = StringTrimming.EllipsisCharacter;
			if (node.Tag != null)
			{
				Devart.Shell.INode iNode = node.Tag as Devart.Shell.INode;
				if (iNode != null)
				{
					Devart.Shell.INodeController iNodeController = this.GetController(iNode);
					if (iNodeController != null)
					{
						using (ControllerNodeVC.NodeGraphics nodeGraphics = new ControllerNodeVC.NodeGraphics(this, tree, node, graphics, leftOffset, rightOffset))
						{
							// The controller receives a callback to the base painter so it can
							// fall back to, or add to, default drawing; the adapter and its
							// GraphicsCache are disposed right after.
							iNodeController.Draw(iNode, nodeGraphics, () => base.Draw(tree, node, graphics, bounds, leftOffset, rightOffset));
						}
						return;
					}
				}
			}
			base.Draw(tree, node, graphics, bounds, leftOffset, rightOffset);
		}
		public override Size MeasureSize(TreeControl tree, Node node, Graphics graphics)
		{
			Size size = node.Cache.Size;
			Size size2 = base.MeasureSize(tree, node, graphics);
			// The controller is consulted only when the cached size differs from the base
			// measurement; otherwise the cached size is returned as it stands.
			if (node.Tag != null && size != size2)
			{
				Devart.Shell.INode iNode = node.Tag as Devart.Shell.INode;
				if (iNode != null)
				{
					Devart.Shell.INodeController iNodeController = this.GetController(iNode);
					if (iNodeController != null)
					{
						using (ControllerNodeVC.NodeGraphics nodeGraphics = new ControllerNodeVC.NodeGraphics(this, tree, node, graphics, 0, 0))
						{
							node.Cache.ColumnsWidths = iNodeController.MeasureColumns(iNode, nodeGraphics);
							int[] columnsWidths = node.Cache.ColumnsWidths;
							bool hasColumns;
							if (columnsWidths == null)
							{
								hasColumns = false;
							}
							else
							{
								hasColumns = columnsWidths.Length != 0;
							}
							if (hasColumns)
							{
								// Non-empty column widths define the width and keep the base
								// height; e.g. widths {40, 60, 25} with base height 18 give
								// 125×18. Otherwise the controller sizes the node from the base
								// size.
								node.Cache.Size = new Size(((IEnumerable<int>)node.Cache.ColumnsWidths).Sum(), size2.Height);
							}
							else
							{
								node.Cache.Size = iNodeController.MeasureSize(iNode, nodeGraphics, size2);
							}
						}
					}
				}
			}
			return node.Cache.Size;
		}
		private void DrawNodeImage(TreeControl tree, Node node, Graphics graphics, ref Rectangle bounds)
		{
			Size imageSize = base.GetImageSize(tree, node);
			if (imageSize != Size.Empty)
			{
				int top = 0;
				int height = imageSize.Height;
				// An image taller than the row is clipped to the row height at the top; a shorter
				// one is centred, e.g. a row height of 20 and an image height of 16 give an offset
				// of 2.
				if (imageSize.Height > bounds.Height)
				{
					height = bounds.Height;
				}
				else
				{
					top = (bounds.Height - imageSize.Height) / 2;
				}
				base.DrawImage(tree, node, graphics, bounds.X + tree.ImageGapLeft, bounds.Y + top, imageSize.Width, height);
				int shift = tree.ImageGapLeft + imageSize.Width + tree.ImageGapRight;
				// Moving the left edge past the image and its gaps lets the checkbox or text drawn
				// next start after it.
				bounds.X = bounds.X + shift;
				bounds.Width -= shift;
			}
		}
		private void DrawNodeCheck(TreeControl tree, Node node, Graphics graphics, ref Rectangle bounds)
		{
			Size checkSize = base.GetCheckSize(tree, node);
			if (checkSize != Size.Empty)
			{
				Rectangle checkRectangle = base.GetCheckRectangle(tree, checkSize, bounds);
				base.DrawCheck(tree, node, graphics, checkRectangle);
				// Same left-to-right consumption of bounds as for the image, using the check gaps.
				int shift = tree.CheckGapLeft + checkSize.Width + tree.CheckGapRight;
				bounds.X = bounds.X + shift;
				bounds.Width -= shift;
			}
		}
		private void DrawNodeText(TreeControl tree, Node node, DevExpress.Utils.Drawing.GraphicsCache cache, string text, Color color, Rectangle bounds, StringFormat format)
		{
			tree.MYyB();
			bool isSelected = node.IsSelected;
			bool isHot = object.ReferenceEquals(tree.KYyE(), node);
			bool containsFocus = tree.ContainsFocus;
			using (SolidBrush solidBrush = new SolidBrush(color))
			{
				bool drawn = false;
				Rectangle rectangle = bounds;
				rectangle.X += Devart.Shell.Common.Utils.WinUtils.Scale(4);
				// The hot font style wins over the selected one when both apply; each temporary
				// Font is disposed right after drawing.
				if (isHot && tree.UseHotFontStyle)
				{
					Devart.Shell.Common.Utils.WinUtils.FixFPU();
					using (Font font = new Font(node.NodeFont, tree.HotFontStyle))
					{
						cache.DrawString(text, font, solidBrush, rectangle, format);
					}
					drawn = true;
				}
				else if (isSelected && tree.UseSelectedFontStyle)
				{
					Devart.Shell.Common.Utils.WinUtils.FixFPU();
					using (Font font2 = new Font(node.NodeFont, tree.SelectedFontStyle))
					{
						cache.DrawString(text, font2, solidBrush, rectangle, format);
					}
					drawn = true;
				}
				if (!drawn)
				{
					cache.DrawString(text, node.NodeFont, solidBrush, rectangle, format);
				}
			}
		}
		private void DrawNodeFocus(TreeControl tree, Node node, Graphics graphics, Rectangle bounds)
		{
			if (tree.ContainsFocus && object.ReferenceEquals(tree.FocusNode, node))
			{
				base.DrawFocusIndication(tree, node, graphics, bounds);
			}
		}
		private Color GetNodeForeColor(TreeControl tree, Node node)
		{
			bool isMarked = object.ReferenceEquals(tree.MYyB(), node);
			bool isSelected = node.IsSelected;
			bool isHot = object.ReferenceEquals(tree.KYyE(), node);
			bool containsFocus = tree.ContainsFocus;
			// A selected node, or the node returned by tree.MYyB(), gets SelectedForeColor when
			// the tree has focus or when it is that returned node. A selected node in an unfocused
			// tree keeps its own ForeColor.
			if (isSelected || isMarked)
			{
				if (containsFocus || isMarked)
				{
					return tree.SelectedForeColor;
				}
				return node.ForeColor;
			}
			// A hot colour applies only when one is set, since Color.Empty means none.
			if (isHot && !(tree.HotForeColor == Color.Empty))
			{
				return tree.HotForeColor;
			}
			return node.ForeColor;
		}
		private Dictionary<Devart.Shell.INode, Devart.Shell.INodeController> controllers = new Dictionary<Devart.Shell.INode, Devart.Shell.INodeController>();
		private Devart.Shell.INodeController GetController(Devart.Shell.INode node)
		{
			Devart.Shell.INodeController value;
			// A cached entry, including a cached null, is returned without touching reflection
			// again.
			if (this.controllers.TryGetValue(node, out value))
			{
				return value;
			}
			try
			{
				object[] customAttributes = node.GetType().GetCustomAttributes(typeof(Devart.Shell.NodeControllerAttribute), true);
				bool hasAttribute;
				if (customAttributes == null)
				{
					hasAttribute = false;
				}
				else
				{
					hasAttribute = customAttributes.Length != 0;
				}
				if (hasAttribute)
				{
					// Only the first NodeControllerAttribute found, inherited ones included, is
					// used; its Type must have a parameterless constructor and implement
					// INodeController.
					value = (Devart.Shell.INodeController)Activator.CreateInstance(((Devart.Shell.NodeControllerAttribute)customAttributes[0]).Type);
				}
			}
			catch
			{
				return null;
			}
			finally
			{
				// This runs even after the catch returns, so a node whose controller could not be
				// created is stored as null and not retried. The earlier TryGetValue miss keeps
				// Add from meeting a duplicate key.
				this.controllers.Add(node, value);
			}
			return value;
		}
		private class NodeGraphics : Devart.Shell.INodeGraphics, IDisposable
		{
			private Rectangle bounds;

			private Rectangle spaceBounds;

			private Rectangle maxBounds;

			private int[] columnsWidths;

			private ControllerNodeVC owner;

			private TreeControl tree;

			private Node node;

			private DevExpress.Utils.Drawing.GraphicsCache cache;

			public Graphics Graphics
			{
				get
				{
					return this.Cache.Graphics;
				}
			}

			public Rectangle Bounds
			{
				get
				{
					return this.bounds;
				}
				private set
				{
					this.bounds = value;
				}
			}

			public Rectangle SpaceBounds
			{
				get
				{
					return this.spaceBounds;
				}
				private set
				{
					this.spaceBounds = value;
				}
			}

			public Rectangle MaxBounds
			{
				get
				{
					return this.maxBounds;
				}
				private set
				{
					this.maxBounds = value;
				}
			}

			public int[] ColumnsWidths
			{
				get
				{
					return this.columnsWidths;
				}
				private set
				{
					this.columnsWidths = value;
				}
			}

			public bool IsEditorActive
			{
				get
				{
					return object.ReferenceEquals(this.Tree.BYyZ(), this.Node);
				}
			}

			public bool IsSelected
			{
				get
				{
					return this.Node.IsSelected;
				}
			}

			public Font Font
			{
				get
				{
					return this.Node.NodeFont;
				}
			}
			
			public NodeGraphics(ControllerNodeVC owner, TreeControl tree, Node node, Graphics graphics, int leftOffset, int rightOffset)
			{
				this.Owner = owner;
				this.Tree = tree;
				this.Node = node;
				this.Bounds = node.Cache.Bounds;
				this.ColumnsWidths = node.Cache.ColumnsWidths;
				// SpaceBounds is computed only for a node with cached bounds; otherwise it stays
				// Rectangle.Empty, as in MeasureSize before layout.
				if (this.Bounds != Rectangle.Empty)
				{
					this.SpaceBounds = this.GetSpaceBounds(this.Tree, this.Bounds, leftOffset, rightOffset);
				}
				this.Cache = new DevExpress.Utils.Drawing.GraphicsCache(graphics);
			}

			public void Dispose()
			{
				if (this.Cache != null)
				{
					this.Cache.Dispose();
					this.Cache = null;
				}
				this.Tree = null;
				this.Owner = null;
			}

			public Size GetImageSize()
			{
				Size imageSize = this.Owner.GetImageSize(this.Tree, this.Node);
				if (imageSize != Size.Empty)
				{
					// The reported width includes both image gaps, matching the shift
					// DrawNodeImage applies.
					imageSize.Width = imageSize.Width + (this.Tree.ImageGapLeft + this.Tree.ImageGapRight);
				}
				return imageSize;
			}

			public void DrawImage(ref Rectangle bounds)
			{
				this.Owner.DrawNodeImage(this.Tree, this.Node, this.Cache.Graphics, ref bounds);
			}

			public void DrawText(string text, Color color, Rectangle bounds)
			{
				this.Owner.DrawNodeText(this.Tree, this.Node, this.Cache, text, color, bounds, Crownwood.DotNetMagic.Controls.DefaultNodeVC.cYNG);
			}

			public void DrawText(string text, Color color, Rectangle bounds, StringFormat format)
			{
				this.Owner.DrawNodeText(this.Tree, this.Node, this.Cache, text, color, bounds, format);
			}

			public Color GetForeColor()
			{
				return this.Owner.GetNodeForeColor(this.Tree, this.Node);
			}

			public void DrawFocusIndicator()
			{
				this.Owner.DrawNodeFocus(this.Tree, this.Node, this.Cache.Graphics, this.Bounds);
			}

			public void DrawBackground(Rectangle bounds)
			{
				this.Owner.DrawBackground(this.Tree, this.Node, this.Cache.Graphics, bounds, bounds.Left);
			}

			public Size CalcTextSize(string text, Font font, StringFormat format)
			{
				// A null font falls back to the node's font, and the fractional size is truncated
				// to whole pixels.
				return this.Cache.CalcTextSize(text, font ?? this.Font, format, -1).ToSize();
			}

			public void DrawCheckbox(ref Rectangle bounds)
			{
				this.Owner.DrawNodeCheck(this.Tree, this.Node, this.Graphics, ref bounds);
			}

			private Rectangle GetSpaceBounds(TreeControl tree, Rectangle bounds, int leftOffset, int rightOffset)
			{
				Rectangle rectangle = bounds;
				rectangle.X += leftOffset;
				// Offsets narrow the rectangle, e.g. X 0, width 200 with offsets 20 and 10 give X
				// 20, width 170.
				rectangle.Width -= leftOffset + rightOffset;
				// With ExtendToRight, either branch sets the right edge to point.X: right 110 and
				// point.X 150 give width +40, and point.X 90 gives width −20.
				if (tree.ExtendToRight)
				{
					Point point = tree.HYv5(new Point(tree.JYym().Right, 0));
					if (point.X > rectangle.Right)
					{
						rectangle.Width += point.X - rectangle.Right;
					}
					else
					{
						rectangle.Width -= rectangle.Right - point.X;
					}
				}
				return rectangle;
			}

			private ControllerNodeVC Owner
			{
				get
				{
					return this.owner;
				}
				set
				{
					this.owner = value;
				}
			}

			private TreeControl Tree
			{
				get
				{
					return this.tree;
				}
				set
				{
					this.tree = value;
				}
			}

			private Node Node
			{
				get
				{
					return this.node;
				}
				set
				{
					this.node = value;
				}
			}

			private DevExpress.Utils.Drawing.GraphicsCache Cache
			{
				get
				{
					return this.cache;
				}
				set
				{
					this.cache = value;
				}
			}
		}
	}
}
