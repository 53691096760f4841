/*
 * Keeps a strip of BottomPadding pixels free at the bottom of a query result grid by shrinking its
 * scrollable area. While the padding is non-zero, a 500 ms timer recomputes that area. It starts
 * from the client rectangle and subtracts the header, the non-scrollable columns and rows, and the
 * padding. The result is pushed to the grid and its scroll manager whenever it differs. Meanwhile
 * the nested GridPatch replaces the grid's window procedure and handles message 0x47 itself. It
 * refreshes the control's cached bounds and raises its layout events through non-public WinForms
 * members. A padding of zero removes the patch, stops the timer and has the scroll manager update
 * its area rectangle.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.Common;
using Devart.Shell.Common.Utils;
using static Devart.Common.UnsafeNativeMethods;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class GridPadding : IDisposable
    {
        private QueryResultGrid grid;
        private GridPatch gridPatch;
        /// <summary>
        /// These non-public methods of the grid control's base type are looked up once, on first
        /// use, and reused on later ticks.
        /// </summary>
        private readonly Lazy<MethodInfo> calcNonScrollableColumnsWidth;
        private readonly Lazy<MethodInfo> nonScrollableRowsHeight;
        private Timer updateScrollableAreaTimer = new Timer();
        public GridPadding(QueryResultGrid grid)
        {
            this.grid = grid;
            calcNonScrollableColumnsWidth = new Lazy<MethodInfo>(() =>
            {
                // Only the overload with no parameters is matched.
                return this.grid.GridControl.GetType().BaseType.GetMethod("CalcNonScrollableColumnsWidth", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            });
            nonScrollableRowsHeight = new Lazy<MethodInfo>(() =>
            {
                return this.grid.GridControl.GetType().BaseType.GetMethod("NonScrollableRowsHeight", BindingFlags.Instance | BindingFlags.NonPublic);
            });
            this.grid.BottomPaddingChanged += Grid_BottomPaddingChanged;
            gridPatch = new GridPatch(grid.GridControl);

            updateScrollableAreaTimer = new Timer();
            updateScrollableAreaTimer.Interval = 500;
            updateScrollableAreaTimer.Tick += UpdateScrollableAreaTimer_Tick;
            // Applies the starting padding right away, so a grid created with padding is patched
            // before the first change event.
            CheckPaddingEnabled(grid.BottomPadding);
        }

        public void Dispose()
        {
            if (updateScrollableAreaTimer != null)
            {
                // Disposal is treated like a padding of zero, which restores the window procedure
                // and the grid's own scrollable area. This must run before gridPatch and grid are
                // cleared below, because CheckPaddingEnabled uses both.
                CheckPaddingEnabled(0);
                updateScrollableAreaTimer.Dispose();
                updateScrollableAreaTimer = null;
            }
            if (gridPatch != null)
            {
                gridPatch.Dispose();
                gridPatch = null;
            }
            if (grid != null)
            {
                grid.BottomPaddingChanged -= Grid_BottomPaddingChanged;
                grid = null;
            }
        }

        private void CheckPaddingEnabled(int padding)
        {
            if (padding != 0)
            {
                // ApplyPatch does nothing if a patch is already installed, so repeated non-zero
                // changes never hook the window twice.
                gridPatch.ApplyPatch();
                updateScrollableAreaTimer.Start();
            }
            else
            {
                gridPatch.RemovePatch();
                updateScrollableAreaTimer.Stop();
                grid.ScrollManager.UpdateScrollableAreaRect();
            }
        }
        
        private void UpdateScrollableAreaTimer_Tick(object sender, EventArgs e)
        {
            UpdateScrollableArea();
        }

        private void UpdateScrollableArea()
        {
            // The patch is active only while this update runs, so message 0x47 arriving during it
            // goes to the patch. The finally block turns it off again even if the calculation
            // throws.
            gridPatch.Enabled = true;
            try
            {
                Rectangle sa = CalcScrollableArea();
                // The update is skipped when nothing changed, so idle ticks do not disturb the
                // scroll manager.
                if (sa != grid.GridViewInfo.ScrollableArea)
                {
                    grid.GridViewInfo.ScrollableArea = sa;
                    grid.ScrollManager.OnSAChange(sa);
                }
            }
            finally
            {
                gridPatch.Enabled = false;
            }
        }

        private Rectangle CalcScrollableArea()
        {
            // Example: a 400x300 client area, header 20, frozen columns 50 wide, no frozen rows
            // and padding 30. The header makes Y=20 and Height=280. The columns make X=50 and
            // Width=350. The padding makes Height=250.
            Rectangle sa = grid.GridControl.ClientRectangle;
            if (grid.WithHeader)
            {
                sa.Y = grid.GridViewInfo.HeaderHeight;
                sa.Height -= grid.GridViewInfo.HeaderHeight;
            }
            if (grid.ScrollManager.FirstScrollableColumnIndex != 0)
            {
                // The columns test uses != 0 but the rows test uses > 0; the invoked method's
                // boxed result is unboxed as an int.
                int nonscrollableWidth = (int)calcNonScrollableColumnsWidth.Value.Invoke(grid.GridControl, null);
                sa.X = nonscrollableWidth;
                sa.Width -= nonscrollableWidth;
            }
            if (grid.ScrollManager.FirstScrollableRowIndex > 0)
            {
                // The result is unboxed as a uint and then added to Y, so the frozen rows sit
                // below the header.
                uint nonscrollableHeight = (uint)nonScrollableRowsHeight.Value.Invoke(grid.GridControl, null);
                sa.Y += (int)nonscrollableHeight;
                sa.Height -= (int)nonscrollableHeight;
            }
            sa.Height -= grid.BottomPadding;
            return sa;
        }

        private void Grid_BottomPaddingChanged(object sender, EventArgs e)
        {
            CheckPaddingEnabled(grid.BottomPadding);
        }

        /// <summary>
        /// Swaps the control's window procedure for GridWndProc, keeping the previous one to
        /// forward to and to restore.
        /// </summary>
        private class GridPatch : IDisposable
        {
            /// <summary>
            /// Kept in a field so the delegate stays reachable while native code holds a pointer to
            /// it.
            /// </summary>
            private WndProc currentProc;
            private Control patchTarget;
            /// <summary>
            /// Zero means no patch is installed; ApplyPatch and RemovePatch test it, so each takes
            /// effect only once.
            /// </summary>
            IntPtr prevWndProc = IntPtr.Zero;

            public GridPatch(Control patchTarget)
            {
                this.patchTarget = patchTarget;
            }

            public void Dispose()
            {
                RemovePatch();
                patchTarget = null;
            }

            public bool Enabled { get; set; }

            public void ApplyPatch()
            {
                if (prevWndProc == IntPtr.Zero)
                {
                    currentProc = GridWndProc;
                    prevWndProc = SetWndProc(patchTarget.Handle, currentProc);
                }
            }

            public void RemovePatch()
            {
                if (prevWndProc != IntPtr.Zero)
                {
                    SetWndProc(patchTarget.Handle, prevWndProc);
                    prevWndProc = IntPtr.Zero;
                }
            }

            int GridWndProc(IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam)
            {
                // Only while Enabled is set is message 0x47 handled here and answered with 0;
                // every other message goes to the saved procedure.
                if (Enabled && (message == 0x47))
                {
                    Message m = Message.Create(hWnd, message, wParam, lParam);
                    WmWindowPosChanged(patchTarget, ref m);
                    return 0;
                }
                return CallWindowProc(prevWndProc, hWnd, message, wParam, lParam);
            }

            void WmWindowPosChanged(Control owner, ref Message m)
            {
                // The control's DefWndProc runs first, then the bounds are refreshed. If the
                // refresh throws, the patch removes itself, so later messages skip it.
                Accessor.InvokeVoid(owner, "DefWndProc", new object[] { m });
                try
                {
                    UpdateBounds(owner);
                }
                catch
                {
                    RemovePatch();
                }
            }

            void UpdateBounds(Control owner)
            {
                NativeMethods.RECT rect = new NativeMethods.RECT();
                // GetClientRect gives a rectangle at 0,0, so right and bottom are the client width
                // and height. The window rectangle that follows is in screen coordinates.
                GetClientRect(owner.Handle, ref rect);
                int clientWidth = rect.right;
                int clientHeight = rect.bottom;
                GetWindowRect(owner.Handle, ref rect);

                if (!Accessor.Invoke<bool>(owner, "GetTopLevel"))
                {
                    // For a child control, both corners (count 2) are mapped from screen to the
                    // parent's client coordinates.
                    MapWindowPoints(new HandleRef(null, IntPtr.Zero), new HandleRef(null, GetParent(owner.Handle)), ref rect, 2);
                }
                // Width and height come from the corner differences of the mapped window
                // rectangle.
                UpdateBounds(owner, rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top, clientWidth, clientHeight);
            }

            void UpdateBounds(Control owner, int x, int y, int width, int height, int clientWidth, int clientHeight)
            {
                int oldX = owner.Left;
                int oldY = owner.Top;
                int oldWidth = owner.Width;
                int oldHeight = owner.Height;
                int oldClientWidth = Accessor.Get<int>(owner, "clientWidth");
                int oldClientHeight = Accessor.Get<int>(owner, "clientHeight");
                // flag means the control moved; flag2 means its outer or client size changed.
                bool flag = oldX != x || oldY != y;
                bool flag2 = oldWidth != width || oldHeight != height || oldClientWidth != clientWidth || oldClientHeight != clientHeight;

                // The new bounds are written straight into the control's private fields. The
                // events below are raised only for the parts that changed.
                Accessor.Set(owner, "x", x);
                Accessor.Set(owner, "y", y);
                Accessor.Set(owner, "width", width);
                Accessor.Set(owner, "height", height);
                Accessor.Set(owner, "clientWidth", clientWidth);
                Accessor.Set(owner, "clientHeight", clientHeight);
                if (flag)
                {
                    Accessor.InvokeVoid(owner, "OnLocationChanged", new object[] { EventArgs.Empty });
                }
                if (flag2)
                {
                    Accessor.InvokeVoid(owner, "OnClientSizeChanged", new object[] { EventArgs.Empty });
                    // On a size change, the control's preferred size cache is cleared and its
                    // parent is laid out with reason "Bounds".
                    Type layoutType = typeof(Control).Assembly.GetType("System.Windows.Forms.Layout.CommonProperties");
                    Accessor.InvokeVoid(layoutType, "xClearPreferredSizeCache", new object[] { owner });
                    Type transactionType = typeof(Control).Assembly.GetType("System.Windows.Forms.Layout.LayoutTransaction");
                    object parent = Accessor.Get<object>(owner, "ParentInternal");
                    Accessor.InvokeVoid(transactionType, "DoLayout", new object[] { parent, owner, "Bounds" });
                }
            }
        }
    }
}
