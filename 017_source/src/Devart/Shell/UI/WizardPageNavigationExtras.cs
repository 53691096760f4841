/*
 * An owner-drawn list box shows wizard pages as link-like rows. Pages whose AllowNavigation is
 * true get the enabled colour; other pages get the disabled colour unless highlighted. Mouse
 * movement records the hovered row in fUnderlineItem, switches to a hand cursor and repaints only
 * the old and new rows. A left press and release on the same navigable row, or the Enter key,
 * raises the registered MouseEventDelegate with a row index. FillFromList loads the pages and
 * widens the control to fit them, and WndProc skips background erasing and fills the area below
 * the last row itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Devart.Shell.Wizards;

namespace Devart.Shell.UI
{
    /// <summary>
    /// Receives the list box and the index of the activated row; the Enter path passes
    /// SelectedIndex, which is -1 when nothing is selected.
    /// </summary>
    delegate void MouseEventDelegate(object sender, int index);

    class ListBoxEx : ListBox
    {
        /// <summary>
        /// Standard Windows message identifiers handled in WndProc.
        /// </summary>
        private const int WM_PAINT = 0x000F;

        private const int WM_ERASEBKGND = 0x0014;

        private MouseEventDelegate mouseEvent;
        private Color ColorDisable = SystemColors.Control;

        private Color ColorEnable = Color.Black;

        private Color colorSelected = Color.Black;

        private Color colorSelectedText = Color.White;

        /// <summary>
        /// When false, hovering still tracks and underlines rows but leaves the cursor unchanged.
        /// </summary>
        private bool fAllowMouseMove = true;

        /// <summary>
        /// Non-null only while the hand cursor is shown; holds the cursor to restore when the
        /// pointer leaves the rows.
        /// </summary>
        private Cursor fCursorSave;

        private bool fDrawSelection = false;

        private bool fEnableUnderline;

        private bool fHotTrack;

        /// <summary>
        /// Row under the last left press, or -1; a click fires only if the release lands on this
        /// same row.
        /// </summary>
        private int fPressedItem = -1;

        /// <summary>
        /// Hovered row, or -1; it drives both the underline and the HotTrack highlight.
        /// </summary>
        private int fUnderlineItem = -1;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 reaches here when the list is empty, so drawing is left to the base class.
            if (e.Index == -1 || e.Index >= this.Items.Count)
            {
                base.OnDrawItem(e);
                return;
            }
            bool isLinkItem = this.IsLinkItem(e.Index);
            Color foreColor = this.ColorEnable;
            bool selected = false;
            if (DrawSelection)
            {
                selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                // Because && binds tighter than ||, this highlights the selected row, or the
                // hovered row when HotTrack is on; setting selected keeps the plain background
                // from overwriting it.
                if (selected || fHotTrack && fUnderlineItem == e.Index)
                {
                    using (var b = new SolidBrush(this.BackColorSelection))
                    {
                        e.Graphics.FillRectangle(b, e.Bounds);
                    }
                    foreColor = this.ForeColorSelection;
                    selected = true;
                }
            }
            
            if (!selected)
            {
                using (var b = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRectangle(b, e.Bounds);
                }
                // A highlighted row uses ForeColorSelection even when it cannot be navigated; only
                // unhighlighted rows show the disabled colour.
                if (!isLinkItem)
                    foreColor = this.ColorDisable;
            }

            Font UnderlineFont;

            // The underline needs three things at once: a navigable page, EnableUnderline set, and
            // the pointer on this row.
            if (isLinkItem && fEnableUnderline && fUnderlineItem == e.Index)
                UnderlineFont = new Font(e.Font, FontStyle.Underline);
            else
                UnderlineFont = e.Font;

            var graphics = new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics);
            StringFormat verticalFormat = new StringFormat();
            verticalFormat.LineAlignment = StringAlignment.Center;
            // The text starts 8 pixels from the left edge, the same margin ControlCalcSize adds to
            // the measured width.
            Rectangle r = new Rectangle(8, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            using (var b = new SolidBrush(foreColor))
            {
                graphics.DrawString(Items[e.Index].ToString(), UnderlineFont, b, r, verticalFormat);
            }
            graphics.Dispose();
            verticalFormat.Dispose();
        }

        protected override void WndProc(ref Message msg)
        {
            // The area below the last row is filled before the base class paints the rows.
            if (msg.Msg == WM_PAINT)
            {
                Rectangle rect = GetFreeSpaceRectangle();
                Graphics g = Graphics.FromHwnd(msg.HWnd);
                DrawFreeSpace(g, rect);
                g.Dispose();
            }
            else
                if (msg.Msg == WM_ERASEBKGND)
            {
                // Returning 0 without calling the base marks the background as not erased; every
                // pixel is instead painted by OnDrawItem and DrawFreeSpace.
                msg.Result = new IntPtr(0);
                return;
            }
            base.WndProc(ref msg);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int index = GetItemIndexFromPointEx(e.X, e.Y);

            // Dragging off the pressed row cancels the press, so returning to it and releasing
            // raises nothing.
            if (fPressedItem > -1 && index != fPressedItem)
                fPressedItem = -1;
            UpdateLinkStateItemXP(index);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            fPressedItem = -1;
            if (fUnderlineItem != -1)
            {
                fUnderlineItem = -1;
                this.Refresh();
            }
            else
                fUnderlineItem = -1;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                int index = GetItemIndexFromPointEx(e.X, e.Y);
                // The release must fall on the pressed row and that row must be navigable;
                // pressing one row and releasing on another does nothing.
                if (index >= 0 && index == fPressedItem && IsLinkItem(index))
                    DoOnMouseEvent(index);
                fPressedItem = -1;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                fPressedItem = GetItemIndexFromPointEx(e.X, e.Y);
                if (fPressedItem < 0 || fPressedItem >= this.Items.Count)
                    fPressedItem = -1;
            }
        }

        protected virtual void DoOnMouseEvent(int index)
        {
            if (mouseEvent != null)
                mouseEvent(this, index);
        }

        protected virtual int GetItemIndexFromPointEx(int X, int Y)
        {
            // The returned index is checked against its row rectangle, computed from TopIndex and
            // ItemHeight; with ItemHeight 20, TopIndex 2 and index 5, the row spans Y 60 to 80,
            // and a point outside it yields -1.
            int index = this.IndexFromPoint(X, Y);

            if (index >= 0)
            {
                Graphics g = this.CreateGraphics();
                SizeF ItemSize = g.MeasureString(this.Items[index].ToString(), this.Font);
                Rectangle ItemRect = new Rectangle(0, (index - this.TopIndex) * this.ItemHeight, this.Width, this.ItemHeight);

                g.Dispose();
                if (!ItemRect.Contains(X, Y))
                    return -1;
            }
            return index;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == '\r')
                DoOnMouseEvent(this.SelectedIndex);
        }
        
        /// <summary>
        /// This only ever widens the control. For example, a longest text measuring 113.2 pixels
        /// rounds up to 114; adding 8 gives 122, so a client width of 100 grows to 122 while 130
        /// stays unchanged.
        /// </summary>
        private void ControlCalcSize()
        {
            if (this.Items.Count == 0)
                return;

            float MaxWidth = 0;

            using (Graphics g = this.CreateGraphics())
                for (int i = 0; i < Items.Count; i++)
                {
                    SizeF size = g.MeasureString(Items[i].ToString(), this.Font);
                    if (size.Width > MaxWidth)
                        MaxWidth = size.Width;
                }

            int clientWidth = Convert.ToInt32(Math.Ceiling(MaxWidth)) + 8;
            
            if (clientWidth > this.ClientSize.Width)
            {
                this.ClientSize = new Size(clientWidth, this.ClientSize.Height);
                this.Refresh();
            }
        }

        /// <summary>
        /// This spans from the bottom of the last row to the bottom of the control. With a last row
        /// ending at 100 and a height of 150, it covers Y 100 with height 50; with no items it
        /// covers the whole control.
        /// </summary>
        protected Rectangle GetFreeSpaceRectangle()
        {
            Rectangle last = new Rectangle();
            if (Items.Count > 0)
                last = this.GetItemRectangle(this.Items.Count - 1);
            return new Rectangle(0, last.Bottom, this.Width, this.Height - last.Bottom);
        }

        protected virtual void DrawFreeSpace(Graphics g, Rectangle R)
        {
            using (SolidBrush b = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(b, R);
            }
        }

        /// <summary>
        /// Redraws one row immediately, outside WM_PAINT, taking its selected state from
        /// SelectedIndex alone.
        /// </summary>
        private void PaintOneItem(int item)
        {
            using (Graphics g = this.CreateGraphics())
            {
                DrawItemState s = (this.SelectedIndex == item) ? DrawItemState.Selected : DrawItemState.None;
                DrawItemEventArgs eItem = new DrawItemEventArgs(g, this.Font, this.GetItemRectangle(item), item, s);
                OnDrawItem(eItem);
            }
        }

        /// <summary>
        /// An index of -1 means the pointer is over no row. The cursor is saved only once, on the
        /// first navigable row entered, and restored only when the pointer leaves all rows.
        /// </summary>
        private void UpdateLinkStateItemXP(int item)
        {
            if (item >= 0)
            {
                if (fAllowMouseMove && fCursorSave == null && IsLinkItem(item))
                {
                    fCursorSave = Cursor;
                    Cursor = Cursors.Hand;
                }
                if (fUnderlineItem != item)
                {
                    //Last item (if exist) lost underline state -						Actual item has Underline
                    int lastItem = fUnderlineItem;
                    // The new index is stored before repainting, so the previous row draws without
                    // the underline and the new row draws with it.
                    fUnderlineItem = item;
                    if (lastItem >= 0)
                        PaintOneItem(lastItem);

                    //Repaint Item (with underline)
                    PaintOneItem(fUnderlineItem);
                }
            }
            else // not exists		item with Underline
            {
                if (fAllowMouseMove && fCursorSave != null)
                {
                    Cursor = fCursorSave;
                    fCursorSave = null;
                }

                if (fUnderlineItem != -1)
                {
                    int lastItem = fUnderlineItem;
                    fUnderlineItem = -1;
                    PaintOneItem(lastItem);
                }
            }
        }

        public bool DrawSelection
        {
            get { return fDrawSelection; }
            set { fDrawSelection = value; }
        }

        public bool AllowMouseMove
        {
            get { return fAllowMouseMove; }
            set
            {
                // Any saved cursor is restored whichever value is assigned, so no hand cursor is
                // left behind.
                fAllowMouseMove = value;
                if (fCursorSave != null)
                {
                    Cursor = fCursorSave;
                    fCursorSave = null;
                }

            }
        }

        public bool EnableUnderline
        {
            get { return fEnableUnderline; }
            set { fEnableUnderline = value; }
        }
        public bool HotTrack
        {
            get { return fHotTrack; }
            set { fHotTrack = value; }
        }
        public Color ForeColorDisable
        {
            get { return ColorDisable; }
            set { ColorDisable = value; }
        }
        public Color ForeColorSelection
        {
            get { return colorSelectedText; }
            set { colorSelectedText = value; }
        }
        public Color BackColorSelection
        {
            get { return colorSelected; }
            set { colorSelected = value; }
        }
        public Color ForeColorEnable
        {
            get { return ColorEnable; }
            set { ColorEnable = value; }
        }

        /// <summary>
        /// Returns true when the lists differ, by count or by any element, and false when they
        /// match. Each item must support IEquatable of WizardPageInfo.
        /// </summary>
        public bool Compare(IList<Devart.Shell.Wizards.WizardPageInfo> infoList)
        {
            if (Items.Count != infoList.Count)
                return true;

            for (int i = 0; i < Items.Count; i++)
            {
                if (!((IEquatable<Devart.Shell.Wizards.WizardPageInfo>)Items[i]).Equals(infoList[i]))
                    return true;
            }
            return false;
        }

        public void FillFromList(IList<Devart.Shell.Wizards.WizardPageInfo> titles)
        {
            // Redrawing is suspended while the list is rebuilt, and the width is recalculated
            // before it resumes.
            BeginUpdate();
            Items.Clear();
            foreach (Devart.Shell.Wizards.WizardPageInfo title in titles)
                Items.Add(title);

            ControlCalcSize();
            EndUpdate();
        }

        public ListBoxEx()
        {
            // Fixed owner-draw routes every row through OnDrawItem with one uniform ItemHeight,
            // which the hit test in GetItemIndexFromPointEx relies on.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        public void AddItemMouseEvent(MouseEventDelegate eventHandler)
        {
            mouseEvent += eventHandler;
        }

        public void RemoveItemMouseEvent(MouseEventDelegate eventHandler)
        {
            mouseEvent -= eventHandler;
        }


        /// <summary>
        /// Every item is cast to WizardPageInfo, so the list must contain only those objects.
        /// </summary>
        private bool IsLinkItem(int index)
        {
            var info = (Devart.Shell.Wizards.WizardPageInfo)Items[index];
            return info.AllowNavigation;
        }
    }
}
