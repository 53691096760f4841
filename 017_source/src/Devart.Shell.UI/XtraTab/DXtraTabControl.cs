using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Registrator;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraTab.Painting;

namespace Devart.Shell.UI.XtraTab
{
    /// <summary>
    /// Implements <see cref="XtraTabControl"/>
    /// </summary>
    public class DXtraTabControl : XtraTabControl
    {
        private static readonly string StyleNone;
        private static readonly string StyleTopBorder;
        private DXtraTabControlPaintStyle paintStyle;

        static DXtraTabControl()
        {
            StyleNone = "NoBordersTabPaintStyle";
            StyleTopBorder = "TopBorderTabPaintStyle";
            PaintStyleCollection.DefaultPaintStyles.Add(new NoBordersTabPaintStyle(DXtraTabControlPaintStyle.NoBorders, StyleNone));
            PaintStyleCollection.DefaultPaintStyles.Add(new NoBordersTabPaintStyle(DXtraTabControlPaintStyle.TopBorder, StyleTopBorder));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DXtraTabControl"/> class.
        /// </summary>
        public DXtraTabControl()
        {
            Dock = DockStyle.Fill;
            Margin = Paddings.DefaultMargin;
        }

        /// <summary>
        /// Gets or sets the paint style of <see cref="DXtraTabControl"/>
        /// </summary>
        public DXtraTabControlPaintStyle PaintStyle
        {
            get => paintStyle;
            set
            {
                if (paintStyle != value)
                {
                    paintStyle = value;
                    SetupPaintStyle(paintStyle);
                }
            }
        }

        /// <inheritdoc />
        public override DevExpress.Utils.DefaultBoolean ShowTabHeader
        {
            set
            {
                if (base.ShowTabHeader != value)
                {
                    base.ShowTabHeader = value;
                    PaintStyle = base.ShowTabHeader == DevExpress.Utils.DefaultBoolean.True ? DXtraTabControlPaintStyle.NoBorders : DXtraTabControlPaintStyle.Default;
                }
            }
        }

        /// <inheritdoc />
        protected override XtraTabPageCollection CreateTabCollection()
        {
            return new DXtraTabPageCollection(this);
        }

        private void SetupPaintStyle(DXtraTabControlPaintStyle paintStyle)
        {
            if (paintStyle == DXtraTabControlPaintStyle.Default)
            {
                PaintStyleName = "Default";
            }
            else if (paintStyle == DXtraTabControlPaintStyle.NoBorders)
            {
                PaintStyleName = StyleNone;
            }
            else if (paintStyle == DXtraTabControlPaintStyle.TopBorder)
            {
                PaintStyleName = StyleTopBorder;
            }
        }
    }

    /// <summary>
    /// Implements <see cref="XtraTabPage"/>
    /// </summary>
    public class DXtraTabPage : XtraTabPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DXtraTabPage"/> class.
        /// </summary>
        public DXtraTabPage()
        {
            Padding = Paddings.DefaultPadding;
        }
    }

    /// <summary>
    /// Implements collection of the <see cref="DXtraTabPage"/>
    /// </summary>
    public class DXtraTabPageCollection : XtraTabPageCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DXtraTabPageCollection"/> class.
        /// </summary>
        /// <param name="tabControl">The tab control that should own the collection.</param>
        public DXtraTabPageCollection(DXtraTabControl tabControl) : base(tabControl)
        {
        }

        /// <inheritdoc />
        protected override XtraTabPage CreatePage()
        {
            return new DXtraTabPage();
        }
    }
}
