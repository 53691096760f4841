using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Devart.Shell.UI.XtraEditors.Repository;
using Devart.Shell.UI.Forms;

namespace Devart.Shell.UI.XtraEditors
{
    /// <summary>
    /// Extended <see cref="HyperLinkEdit"/>.
    /// </summary>
    public class DHyperLinkEdit : HyperLinkEdit
    {
        static DHyperLinkEdit()
        {
            DRepositoryItemHyperLinkEdit.Load();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DHyperLinkEdit"/> class. 
        /// </summary>
        public DHyperLinkEdit()
        {
            Margin = Paddings.DefaultMargin;
            Anchor = AnchorStyles.Left;
            BackColor = Color.Transparent;
            BorderStyle = BorderStyles.NoBorder;
            AutoSize = true;
        }

        /// <summary>
        /// Gets the name of a repository item that identifies this <see cref="DHyperLinkEdit"/> edit.
        /// </summary>
        public override string EditorTypeName => DRepositoryItemHyperLinkEdit.Id;

        /// <inheritdoc />
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (AutoSize) AdjustSize();
        }

        /// <inheritdoc />
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (AutoSize && IsHandleCreated) AdjustSize();
        }

        /// <inheritdoc />
        protected override void DoDpiChangeAfterParent()
        {
            base.DoDpiChangeAfterParent();
            if (AutoSize) AdjustSize();
        }

        /// <summary>
        /// Adjusts size after recalculating in accordance with its content.
        /// </summary>
        protected virtual void AdjustSize()
        {
            Size = CalcBestSize();
        }
    }
}
