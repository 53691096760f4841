using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Devart.Shell.UI.XtraEditors.Repository;
using Devart.Shell.UI.Forms;

namespace Devart.Shell.UI.XtraEditors
{
    /// <summary>
    /// Extended <see cref="ComboBoxEdit"/>.
    /// </summary>
    public class DComboBoxEdit : ComboBoxEdit
    {
        static DComboBoxEdit()
        {
            DRepositoryItemComboBoxEdit.Load();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DComboBoxEdit"/> class.
        /// </summary>
        public DComboBoxEdit()
        {
            Margin = Paddings.DefaultMargin;
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Gets the name of a repository item that identifies this <see cref="DComboBoxEdit"/> edit.
        /// </summary>
        public override string EditorTypeName => DRepositoryItemComboBoxEdit.Id;
    }
}
