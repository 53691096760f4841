using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	public class LoadingCircle : Control
	{
		private readonly Timer timer;
		private Bitmap parentBitmap;
		private int progress;
		private int innerCircleRadius = 8;
		private int outerCircleRadius = 10;
		private int spokeThickness = 4;
		private int numberSpoke = 12;
		private Color color = Color.DarkGray;

		public LoadingCircle()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.timer = new Timer();
			this.timer.Interval = 100;
			this.timer.Tick += new EventHandler(this.OnTimerTick);
		}

		public bool Active
		{
			get { return this.timer.Enabled; }
			set
			{
				this.timer.Enabled = value;
				Invalidate();
			}
		}

		public int InnerCircleRadius
		{
			get { return this.innerCircleRadius; }
			set
			{
				this.innerCircleRadius = value;
				Invalidate();
			}
		}

		public int OuterCircleRadius
		{
			get { return this.outerCircleRadius; }
			set
			{
				this.outerCircleRadius = value;
				Invalidate();
			}
		}

		public int SpokeThickness
		{
			get { return this.spokeThickness; }
			set
			{
				this.spokeThickness = value;
				Invalidate();
			}
		}

		public int NumberSpoke
		{
			get { return this.numberSpoke; }
			set
			{
				this.numberSpoke = Math.Max(1, value);
				Invalidate();
			}
		}

		public int RotationSpeed
		{
			get { return this.timer.Interval; }
			set { this.timer.Interval = Math.Max(1, value); }
		}

		public Color Color
		{
			get { return this.color; }
			set
			{
				this.color = value;
				Invalidate();
			}
		}

		public void UpdateParentBitmap()
		{
			if (this.parentBitmap != null)
			{
				this.parentBitmap.Dispose();
				this.parentBitmap = null;
			}
			if (Parent != null && Width > 0 && Height > 0)
			{
				this.parentBitmap = new Bitmap(Width, Height);
				DrawParentBitmap(this.parentBitmap);
			}
			Invalidate();
		}

		protected virtual void DrawParentBitmap(Bitmap bitmap)
		{
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Parent.BackColor);
				try
				{
					using (Bitmap parentImage = new Bitmap(Parent.Width, Parent.Height))
					{
						Parent.DrawToBitmap(parentImage, new Rectangle(Point.Empty, Parent.Size));
						Point window = Parent.Parent != null ? Parent.Parent.PointToScreen(Parent.Location) : Parent.PointToScreen(Point.Empty);
						Point client = PointToScreen(Point.Empty);
						graphics.DrawImage(parentImage, window.X - client.X, window.Y - client.Y);
					}
				}
				catch (Exception ex) when (ex is NotImplementedException || ex is ArgumentException || ex is InvalidOperationException || ex is System.ComponentModel.Win32Exception)
				{
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.parentBitmap != null)
			{
				e.Graphics.DrawImageUnscaled(this.parentBitmap, 0, 0);
			}
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			PointF center = new PointF(Width / 2f, Height / 2f);
			for (int i = 0; i < this.numberSpoke; i++)
			{
				int position = (this.progress + i) % this.numberSpoke;
				double angle = Math.PI * 2 * position / this.numberSpoke;
				int alpha = 40 + 215 * i / this.numberSpoke;
				using (Pen pen = new Pen(Color.FromArgb(alpha, this.color), this.spokeThickness))
				{
					pen.StartCap = LineCap.Round;
					pen.EndCap = LineCap.Round;
					float cos = (float) Math.Cos(angle);
					float sin = (float) Math.Sin(angle);
					e.Graphics.DrawLine(pen, center.X + this.innerCircleRadius * cos, center.Y + this.innerCircleRadius * sin, center.X + (this.innerCircleRadius + this.outerCircleRadius) * cos, center.Y + (this.innerCircleRadius + this.outerCircleRadius) * sin);
				}
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.timer.Dispose();
				if (this.parentBitmap != null)
				{
					this.parentBitmap.Dispose();
					this.parentBitmap = null;
				}
			}
			base.Dispose(disposing);
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this.progress = (this.progress + 1) % this.numberSpoke;
			Invalidate();
		}
	}
}
