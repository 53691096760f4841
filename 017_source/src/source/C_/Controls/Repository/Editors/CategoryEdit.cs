/*
 * Image combo box editor whose Properties is a RepositoryItemCategory. The static constructor
 * registers that item type before any instance exists, and EditorTypeName returns the Id used in
 * that registration.
 */
namespace Devart.Shell.Controls
{
    using System.ComponentModel;
    using DevExpress.XtraEditors;

    public class CategoryEdit : ImageComboBoxEdit
    {
        static CategoryEdit()
        {
            RepositoryItemCategory.Register();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemCategory Properties
        {
            get { return (RepositoryItemCategory) base.Properties; }
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemCategory.Id; }
        }
	}
}
