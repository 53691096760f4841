using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
    /// <summary>
    /// Extended <see cref="MemoEdit"/>.
    /// </summary>
    public class DMemoEdit : MemoEdit
    {
        static DMemoEdit()
        {
            DRepositoryItemMemoEdit.Load();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DMemoEdit"/> class.
        /// </summary>
        public DMemoEdit()
        {
            Margin = Paddings.DefaultMargin;
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Gets the name of a repository item that identifies this <see cref="DMemoEdit"/> edit.
        /// </summary>
        public override string EditorTypeName => DRepositoryItemMemoEdit.Id;
    }
}
