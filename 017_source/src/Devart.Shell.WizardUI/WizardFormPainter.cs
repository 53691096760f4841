/*
 * Supplies a skinned form painter for wizard windows whose only change to the DevExpress base
 * painter is that GetIconSize reports an empty size.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Devart.Shell.Wizards
{
    public class WizardFormPainter : FormPainter
    {
        public WizardFormPainter(Control owner, ISkinProvider provider)
            : base(owner, provider)
        {
        }

        protected override Size GetIconSize()
        {
            return Size.Empty;
        }
    }
}
