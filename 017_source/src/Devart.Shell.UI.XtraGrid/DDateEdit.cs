using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Devart.Shell.UI.XtraEditors.Repository;
using Devart.Shell.UI.Forms;

namespace Devart.Shell.UI.XtraEditors
{
    /// <summary>
    /// Extended <see cref="DateEdit"/>.
    /// </summary>
    public class DDateEdit : DateEdit
    {
        static DDateEdit()
        {
            DRepositoryItemDateEdit.Load();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DDateEdit"/> class.
        /// </summary>
        public DDateEdit()
        {
            Margin = Paddings.DefaultMargin;
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Gets the name of a repository item that identifies this <see cref="DDateEdit"/> edit.
        /// </summary>
        public override string EditorTypeName => DRepositoryItemDateEdit.Id;
    }
}
