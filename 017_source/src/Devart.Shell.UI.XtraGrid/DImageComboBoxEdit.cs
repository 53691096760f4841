using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using Devart.Shell.UI.XtraEditors.Repository;
using Devart.Shell.UI.Forms;

namespace Devart.Shell.UI.XtraEditors
{
    /// <summary>
    /// Extended <see cref="ImageComboBoxEdit"/>.
    /// </summary>
    public class DImageComboBoxEdit : ImageComboBoxEdit
    {
        static DImageComboBoxEdit()
        {
            DRepositoryItemImageComboBoxEdit.Load();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DImageComboBoxEdit"/> class.
        /// </summary>
        public DImageComboBoxEdit()
        {
            Margin = Paddings.DefaultMargin;
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Gets the name of a repository item that identifies this <see cref="DImageComboBoxEdit"/> edit.
        /// </summary>
        public override string EditorTypeName => DRepositoryItemImageComboBoxEdit.Id;
    }
}
