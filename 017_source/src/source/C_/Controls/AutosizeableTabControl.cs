/*
 * Makes the tab control as big as its selected page by passing the proposed size straight to that
 * page.
 */
namespace Devart.Shell.Controls
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraTab;

    public class AutosizeableTabControl : XtraTabControl
    {
        public override Size GetPreferredSize(Size proposedSize)
        {
            return this.SelectedTabPage.GetPreferredSize(proposedSize);
        }
    }
}
