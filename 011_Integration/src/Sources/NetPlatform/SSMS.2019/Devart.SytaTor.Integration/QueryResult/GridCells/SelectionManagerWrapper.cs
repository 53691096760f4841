/*
 * Wraps the result grid's internal selection manager, read by member name, and exposes the
 * selection as arrays of blocks and de-duplicated cells. Grid selection changes and column
 * reorders restart a 100 ms timer, so a burst of changes leads to one recomputation. On each tick,
 * unfinished runs are cancelled, the arrays are emptied, SelectionChanging reports a cell count,
 * and a background task rebuilds Blocks and Cells before SelectionChanged fires. Running tasks and
 * their cancellation sources live in a dictionary that Dispose cancels before detaching its
 * handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Accessor = Devart.Shell.Common.Utils.Accessor;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class SelectionManagerWrapper : ISelectionManager, IDisposable
    {
        /// <summary>
        /// Grid columns whose ColumnType equals this value are left out of both the cell count and
        /// the collected cells.
        /// </summary>
        private const int ColVariationColumnType = 2;

        private object selectionManager;
        private object captureTracker;
        private QueryResultGrid grid;
        private System.Windows.Forms.Timer timer;

        public event EventHandler<SelectionEventArgs> SelectionChanging;

        public event EventHandler SelectionChanged;

        public SelectionManagerWrapper(QueryResultGrid grid)
        {
            this.grid = grid;
            // Both objects are private members of the grid control fetched by name; the other
            // members use them until Dispose sets them to null.
            selectionManager = grid.GridControl.Get<object>("m_selMgr");
            captureTracker = grid.GridControl.Get<object>("m_captureTracker");
            grid.GridControl.AddEventHandler("SelectionChanged", new EventHandler(OnGridSelectionChanged));
            grid.GridControl.MouseDown += GridControl_MouseDown;
            grid.Columns.ColumnsReordered += Columns_ColumnsReordered;
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += Timer_Tick;
            // Blocks and Cells start as empty arrays, never null; an existing selection schedules
            // an immediate recomputation through the timer.
            ClearSelection();
            if (GetCountOfSelectedCells() > 0)
            {
                OnGridSelectionChanged(grid.GridControl, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            timer?.Dispose();
            timer = null;

            // Only unfinished tasks are cancelled; each one ends with OperationCanceledException,
            // which Timer_Tick swallows before disposing its source.
            foreach (var item in tokensDictionary)
            {
                if (!item.Key.IsCanceled && !item.Key.IsCompleted)
                {
                    item.Value.Cancel();
                }
            }

            if (grid != null && !grid.IsDisposed)
            {
                grid.GridControl.RemoveEventHandler("SelectionChanged", new EventHandler(OnGridSelectionChanged));
                grid.GridControl.MouseDown -= GridControl_MouseDown;
                grid.Columns.ColumnsReordered -= Columns_ColumnsReordered;
                grid = null;
                selectionManager = null;
                captureTracker = null;
            }
        }

        public int CurrentColumn => Accessor.Get<int>(selectionManager, "CurrentColumn");
        public long CurrentRow => Accessor.Get<long>(selectionManager, "CurrentRow");
        public IBlockOfCells[] Blocks { get; private set; }
        public IGridCell[] Cells { get; private set; }
        public void Clear()
        {
            Accessor.InvokeVoid(selectionManager, "Clear");
        }

        /// <summary>
        /// A negative result from GetColumnIndex means the column was not found and the call does
        /// nothing; otherwise the selection becomes one single-cell block and the grid is told of
        /// the new blocks.
        /// </summary>
        public void SetCurrentCell(long rowIndex, int columnIndex)
        {
            var column = grid.Columns.GetColumnIndex(columnIndex);
            if (column < 0)
            {
                return;
            }
            Clear();
            StartNewBlock(rowIndex, column);
            grid.GridControl.Refresh();
            var blocks = Accessor.Get<object>(selectionManager, "SelectedBlocks");
            Accessor.InvokeVoid(grid.GridControl, "OnSelectionChanged", blocks);
        }

        private void ClearSelection()
        {
            Blocks = new IBlockOfCells[0];
            Cells = new IGridCell[0];
        }

        /// <summary>
        /// Overlapping blocks are counted twice here, unlike Cells; a block spanning columns 1 to 3
        /// and rows 0 to 4 with column 2 skipped gives 2 × 5 = 10.
        /// </summary>
        private long GetCountOfSelectedCells()
        {
            long col = 0;
            // Copying into an ArrayList takes a snapshot, so enumeration is not over the live
            // collection.
            foreach (var item in new ArrayList(selectionManager.Get<ICollection>("SelectedBlocks")))
            {
                if (item == null)
                {
                    continue;
                }
                var blockOfCells = new BlockOfCells(item);
                for (int columnIndex = blockOfCells.X; columnIndex <= blockOfCells.Right; columnIndex++)
                {
                    if (grid.Columns.Columns[columnIndex].ColumnType != ColVariationColumnType)
                    {
                        col += blockOfCells.Bottom - blockOfCells.Y + 1;
                    }
                }
            }
            return col;
        }

        /// <summary>
        /// Runs on a thread-pool thread; cells are keyed by Id so overlapping blocks yield one cell
        /// per position.
        /// </summary>
        private Task UpdateSelectionAsync(CancellationToken token)
        {
            return Task.Run(() =>
            {
                var blocksList = new List<IBlockOfCells>();
                var cellsDictionary = new Dictionary<long, GridCell>();
                foreach (var item in new ArrayList(selectionManager.Get<ICollection>("SelectedBlocks")))
                {
                    if (item == null)
                    {
                        Tracer.WriteInfoLine("MSSQL-4204 exception catch");
                        continue;
                    }
                    token.ThrowIfCancellationRequested();
                    var blockOfCells = new BlockOfCells(item);
                    blocksList.Add(blockOfCells);
                    AddCells(cellsDictionary, blockOfCells, token);
                }
                token.ThrowIfCancellationRequested();
                // Blocks is set before Cells, so a cancel between them leaves Cells as the empty
                // array set at the start of the tick.
                Blocks = blocksList.ToArray();
                var cellsList = new List<IGridCell>(cellsDictionary.Values);
                // Ordering by Id follows anti-diagonals, not rows: column 1, row 0 has Id 1, and
                // column 0, row 1 has Id 2.
                cellsList.Sort((x, y) => ((GridCell) x).Id.CompareTo(((GridCell) y).Id));

                Cells = cellsList.ToArray();
                token.ThrowIfCancellationRequested();
            });
        }

        private void StartNewBlock(long rowIndex, int columnIndex)
        {
            Accessor.InvokeVoid(selectionManager, "StartNewBlock", rowIndex, columnIndex);
        }

        /// <summary>
        /// Stopping the timer makes it fire once per burst; SelectionChanging gets a count computed
        /// on the UI thread, and SelectionChanged is raised only if the update was not cancelled.
        /// </summary>
        private async void Timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();

            Trace.WriteLine("OnGridSelectionChanging - Start");

            foreach (var item in tokensDictionary)
            {
                if (!item.Key.IsCanceled && !item.Key.IsCompleted)
                {
                    item.Value.Cancel();
                }
            }

            ClearSelection();
            SelectionChanging?.Invoke(this.grid, new SelectionEventArgs(GetCountOfSelectedCells()));


            var cts = new CancellationTokenSource();
            var task = UpdateSelectionAsync(cts.Token);
            // Registered so that a later tick or Dispose can cancel this run.
            tokensDictionary.Add(task, cts);
            try
            {
                await task;
                SelectionChanged?.Invoke(this.grid, EventArgs.Empty);
            }

            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Runs whether the task completed or was cancelled, so each source is disposed and
                // its entry removed exactly once.
                tokensDictionary[task].Dispose();
                tokensDictionary.Remove(task);
            }


            Trace.WriteLine($"OnGridSelectionChanging - {this.Cells.Length}");
        }

        private System.Collections.Generic.Dictionary<Task, CancellationTokenSource> tokensDictionary = new System.Collections.Generic.Dictionary<Task, CancellationTokenSource>();
        /// <summary>
        /// Restarting the timer pushes the recomputation another 100 ms out on each change.
        /// </summary>
        private void OnGridSelectionChanged(object sender, EventArgs args)
        {
            timer.Stop();
            timer.Start();
        }

        /// <summary>
        /// The Id is built from the column's position in the selection, while the cell reads
        /// storage through the column's own ColumnIndex; writing by Id keeps one cell per position.
        /// </summary>
        private void AddCells(Dictionary<long, GridCell> uniqueCells, BlockOfCells block, CancellationToken token)
        {
            var grid = this.grid;
            token.ThrowIfCancellationRequested();
            for (var columnIndex = block.X; columnIndex <= block.Right; columnIndex++)
            {
                if (grid.Columns.Columns[columnIndex].ColumnType != ColVariationColumnType)
                {
                    var realColumnIndex = grid.Columns.Columns[columnIndex].ColumnIndex;
                    for (var rowIndex = block.Y; rowIndex <= block.Bottom; rowIndex++)
                    {
                        token.ThrowIfCancellationRequested();
                        var cell = new GridCell(grid.GridStorage, CantorPair(columnIndex, rowIndex), realColumnIndex,
                            rowIndex);
                        uniqueCells[cell.Id] = cell;
                    }
                }
            }
        }

        /// <summary>
        /// Cantor pairing gives each non-negative pair a distinct number: (2, 3) gives 5 × 6 / 2 +
        /// 3 = 18.
        /// </summary>
        private static long CantorPair(long x, long y)
        {
            return (x + y) * (x + y + 1) / 2 + y;
        }

        private void Columns_ColumnsReordered(object sender, EventArgs e)
        {
            // A reorder changes which real column each position maps to, so the cells must be
            // rebuilt.
            OnGridSelectionChanged(null, e);
        }

        private void GridControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Resets the capture tracker's DragState to 0 on every mouse press in the grid.
            captureTracker.Set("DragState", 0);
        }
    }
}
