/*
 * Grid control bound to a data model. A structure change from the model rebinds the data source,
 * and a state change refreshes the main view's data. Nested BeginWait/EndWait calls share one wait
 * overlay through a counter. The painter reads the wait state and the empty-view message provider
 * exposed here. Views registered through DGridInfoRegistrator are added next to the standard ones.
 * Disposal detaches from the model and closes any open overlay.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraTreeList;
using Devart.Shell.Core.Data;
using Devart.Shell.Controls;
using Devart.Shell.UI.Data;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraGrid.Registrator;

namespace Devart.Shell.UI.XtraGrid
{
    /// <summary>
    /// Extended <see cref="GridControl"/>.
    /// </summary>
    public class DGridControl : GridControl, IDataView, IWaitable
    {
        private IDataModel dataModel;
        private WaitOverlayControlHandle waitOverlay;
        /// <summary>
        /// Depth of outstanding BeginWait calls; the overlay is shown on the step from zero to one
        /// and closed on the step back to zero.
        /// </summary>
        private int waitCount;
        private IEmptyViewMessageProvider emptyViewMessageProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="DGridControl"/> class.
        /// </summary>
        public DGridControl()
        {
            Dock = DockStyle.Fill;
            Margin = Paddings.DefaultMargin;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (dataModel != null)
                {
                    // Detaching here stops a model that outlives this control from raising events
                    // into a disposed control.
                    dataModel.StructureChanged -= DataModel_StructureChanged;
                    dataModel.StateChanged -= DataModel_StateChanged;
                }

                if (IsWaiting)
                {
                    WaitOverlayControl.Close(ref waitOverlay);
                    // Resetting the counter keeps the count consistent with the closed overlay, so
                    // later EndWait calls fall through the waitCount > 0 guard.
                    waitCount = 0;
                }
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        public IDataModel DataModel
        {
            get => dataModel;
            set
            {
                // Assigning the same model again is ignored, so its handlers are not subscribed
                // twice.
                if (dataModel != value)
                {
                    if (dataModel != null)
                    {
                        dataModel.StructureChanged -= DataModel_StructureChanged;
                        dataModel.StateChanged -= DataModel_StateChanged;
                    }

                    dataModel = value;

                    if (dataModel != null)
                    {
                        dataModel.StructureChanged += DataModel_StructureChanged;
                        dataModel.StateChanged += DataModel_StateChanged;
                    }

                    // A null model clears the grid's data source.
                    DataSource = dataModel?.DataSource;
                }
            }
        }

        /// <inheritdoc />
        public IEmptyViewMessageProvider EmptyViewMessageProvider 
        {
            get => emptyViewMessageProvider; 
            set => emptyViewMessageProvider = value;
        }

        private void DataModel_StructureChanged(object sender, System.EventArgs e)
        {
            // A structure change rebinds the whole data source, while a state change only
            // refreshes the data of the main view, if one exists.
            RefreshDataSource();
        }

        private void DataModel_StateChanged(object sender, System.EventArgs e)
        {
            MainView?.RefreshData();
        }

        #region IWaitable

        /// <summary>
        /// Gets a value indicating whether there are any Wait messages.
        /// </summary>
        public bool IsWaiting => waitOverlay != null;

        /// <summary>
        /// Begins Wait on the service.
        /// </summary>
        public void BeginWait()
        {
            // Only the first of nested calls shows the overlay. For example, Begin, Begin, End
            // leaves the count at 1 and the overlay still shown.
            if (++waitCount == 1)
            {
                waitOverlay = WaitOverlayControl.Show(this);
            }
        }

        /// <summary>
        /// Ends Wait on the service.
        /// </summary>
        public void EndWait()
        {
            // Extra EndWait calls with the count already at zero do nothing. Only the call that
            // brings the count to zero closes the overlay.
            if (waitCount > 0 && --waitCount == 0)
            {
                WaitOverlayControl.Close(ref waitOverlay);
            }
        }

        #endregion

        /// <inheritdoc />
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new DGridInfoRegistrator());
        }
    }
}
