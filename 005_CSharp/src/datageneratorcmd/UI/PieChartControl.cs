/*
 * Draws a circular progress indicator: a tinted disc, a pie that leaves the highlighted share of
 * sectors uncovered starting from the top, an inner disc in the back color that turns the pie into
 * a ring, and the Text centred on top. Each setter repaints only when its value changes, and
 * OnPaint draws nothing for a non-positive sector count or a negative highlight.
 */
namespace SectorPie {
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using Devart.Shell;
    using Devart.Shell.Utils;
    using NlcoDKWyUXXrdOPHmvQ;

    internal class PieChartControl : Control {

        private int sectorsCount;
        private int sectorsHighlighted;

        public PieChartControl() {
            InitializeComponent();

            Font = new Font(VisualStyleConstants.FontUI.FontFamily, 38);
            sectorsCount = 30;
            sectorsHighlighted = 3;
            pieColor = Color.Green;
        }

        public int SectorsCount {
            get { return sectorsCount; }
            set {
                if(sectorsCount != value) {
                    sectorsCount = value;
                    Invalidate();
                }
            }
        }

        public int SectorsHighlighted {
            get { return sectorsHighlighted; }
            set {
                if(sectorsHighlighted != value) {
                    sectorsHighlighted = value;
                    Invalidate();
                }
            }
        }

        private Color pieColor;
        public Color PieColor {
            get { return pieColor; }
            set {
                if(pieColor != value) {
                    pieColor = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if(sectorsCount <= 0 || sectorsHighlighted < 0) {
                return;
            }
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            SolidBrush fillBrush = new SolidBrush(BackColor);
            SolidBrush textBrush = new SolidBrush(ForeColor);
            SolidBrush pieBrush = new SolidBrush(PieColor);

            HslColor ellipseColor = new HslColor(BackColor);
            // Darkens a light back color and lightens a dark one: a luminosity of 0.8 becomes
            // 0.72, while 0.5 becomes 0.65.
            ellipseColor.Luminosity *= ((ellipseColor.Luminosity * 100) > 70 ? 0.9f : 1.3f);
            SolidBrush ellipseBrush = new SolidBrush(ellipseColor.ToColor());

            Rectangle ellipseRect = new Rectangle(1, 1, Width - 2, Height - 2);

            // Inset 8 pixels against 1 for the outer ellipse, leaving a ring about 7 pixels wide
            // where the pie shows.
            Rectangle innerRect = new Rectangle(8, 8, Width - 16, Height - 16);

            e.Graphics.FillEllipse(ellipseBrush, ellipseRect);

            // Integer division: with 30 sectors and 3 highlighted, 360/30 = 12 and the sweep is
            // 36; counts that do not divide 360 lose the remainder, and more than 360 sectors give
            // 0.
            int sweepAngle = (360 / sectorsCount) * sectorsHighlighted;
            int startAngle = sweepAngle - 90;
            int endAngle = 360 - sweepAngle;
            // endAngle is passed as the sweep: for the 36 example the pie starts at -54 degrees
            // and sweeps 324 clockwise to -90, the top, so the first 36 degrees clockwise from the
            // top keep the ellipse color.
            e.Graphics.FillPie(pieBrush, ellipseRect, startAngle, endAngle);

            e.Graphics.FillEllipse(fillBrush, innerRect);

            SizeF textSize = e.Graphics.MeasureString(Text, Font);
            // Centres the measured text, nudged 2 pixels down.
            e.Graphics.DrawString(Text, Font, textBrush, new Point((Width - (int)textSize.Width) / 2, (Height - (int)textSize.Height) / 2 + 2));

            fillBrush.Dispose();
            pieBrush.Dispose();
            textBrush.Dispose();
            ellipseBrush.Dispose();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private void InitializeComponent() {
            this.SuspendLayout();
            this.Name = StringLookup.GetString(7384);
            this.Size = new System.Drawing.Size(96, 96);
            this.ResumeLayout(false);

        }

    }
}
