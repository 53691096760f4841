using DevExpress.XtraEditors;
using Devart.Shell.UI.Forms;

namespace Devart.Shell.UI.XtraEditors
{
    /// <summary>
    /// Picture box based on <see cref="DLabelControl"/>.
    /// </summary>
    public class DPictureBox : DLabelControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DPictureBox"/> class.
        /// </summary>
        public DPictureBox()
        {
            ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
        }
    }
}
