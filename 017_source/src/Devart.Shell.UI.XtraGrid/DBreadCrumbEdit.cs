using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
    /// <summary>
    /// Extended <see cref="BreadCrumbEdit"/>.
    /// </summary>
    public class DBreadCrumbEdit : BreadCrumbEdit
    {
        static DBreadCrumbEdit()
        {
            DRepositoryItemBreadCrumbEdit.Load();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DBreadCrumbEdit"/> class.
        /// </summary>
        public DBreadCrumbEdit()
        {
            Margin = Paddings.DefaultMargin;
            Anchor = AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Gets the name of a repository item that identifies this <see cref="DBreadCrumbEdit"/> edit.
        /// </summary>
        public override string EditorTypeName => DRepositoryItemBreadCrumbEdit.Id;
    }
}
