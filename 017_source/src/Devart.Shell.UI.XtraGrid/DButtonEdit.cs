using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Devart.Shell.UI.XtraEditors.Repository;
using Devart.Shell.UI.Forms;

namespace Devart.Shell.UI.XtraEditors
{
    /// <summary>
    /// Extended <see cref="ButtonEdit"/>.
    /// </summary>
    public class DButtonEdit : ButtonEdit
    {
        static DButtonEdit()
        {
            DRepositoryItemButtonEdit.Load();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DButtonEdit"/> class.
        /// </summary>
        public DButtonEdit()
        {
            Margin = Paddings.DefaultMargin;
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Gets the name of a repository item that identifies this <see cref="DButtonEdit"/> edit.
        /// </summary>
        public override string EditorTypeName => DRepositoryItemButtonEdit.Id;
    }
}
