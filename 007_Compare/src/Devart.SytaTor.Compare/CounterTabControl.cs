/*
 * Tab control that keeps a text counter for each tab page and measures it in a small font.
 * Counters live in a dictionary keyed by page, and a page without an entry reads as empty and
 * measures as zero size. The constructor registers a paint style whose painter is
 * CounterTabPainter. The lazily created counter font is disposed with the control only if it was
 * ever built.
 */
namespace Devart.SytaTor.Compare
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal class CounterTabControl : DevExpress.XtraTab.XtraTabControl
    {
        private readonly Lazy<System.Drawing.Font> counterFont;
        private Dictionary<DevExpress.XtraTab.XtraTabPage, string> pageCounters = new Dictionary<DevExpress.XtraTab.XtraTabPage, string>();

        public CounterTabControl()
        {
            this.counterFont = new Lazy<System.Drawing.Font>(new Func<System.Drawing.Font>(this.CreateCounterFont));
            // Adds a new registrator to the library's default paint styles every time a control is
            // constructed.
            DevExpress.XtraTab.Registrator.PaintStyleCollection.DefaultPaintStyles.Add(new CounterTabViewInfoRegistrator());
        }

        protected override void Dispose(bool disposing)
        {
            // Checking IsValueCreated avoids creating the font just to dispose it.
            if (disposing && this.counterFont.IsValueCreated)
            {
                this.counterFont.Value.Dispose();
            }
            base.Dispose(disposing);
        }

        public string GetCounterText(DevExpress.XtraTab.XtraTabPage page)
        {
            if (!this.pageCounters.ContainsKey(page))
            {
                return string.Empty;
            }
            return this.pageCounters[page];
        }

        public System.Drawing.SizeF MeasureCounter(DevExpress.XtraTab.XtraTabPage page)
        {
            if (!this.pageCounters.ContainsKey(page))
            {
                return System.Drawing.SizeF.Empty;
            }
            // Measures with a Graphics created from this control and released right after the
            // call.
            using (System.Drawing.Graphics graphics = this.CreateGraphics())
            {
                return graphics.MeasureString(this.pageCounters[page], this.CounterFont);
            }
        }

        public System.Drawing.Font CounterFont
        {
            get
            {
                return this.counterFont.Value;
            }
        }

        public DevExpress.XtraTab.ViewInfo.PageViewInfoCollection GetPagesInfo()
        {
            return base.ViewInfo.HeaderInfo.AllPages;
        }

        public void SetCounterText(DevExpress.XtraTab.XtraTabPage page, string text)
        {
            // Overwrites any earlier counter for the same page instead of throwing on a duplicate
            // key.
            this.pageCounters[page] = text;
        }

        public void SetCounter(DevExpress.XtraTab.XtraTabPage page, long count)
        {
            // Formats the count in invariant culture, so 1234 becomes "1234".
            this.SetCounterText(page, count.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public int GetCounterWidth(DevExpress.XtraTab.XtraTabPage page)
        {
            // Adds a scaled 5 pixels of padding to the truncated measured width, so a page with no
            // counter still returns the padding.
            return (((int) this.MeasureCounter(page).Width) + Devart.Shell.Common.Utils.WinUtils.Scale(5));
        }

        private System.Drawing.Font CreateCounterFont()
        {
            // Uses the control's font family at a fixed 7 point size, built on first access to
            // CounterFont.
            return new System.Drawing.Font(base.Font.FontFamily.Name, 7f);
        }
    }
}
