/*
 * Holds a three-state include flag (true, false or null) and exposes it to a checkable control as
 * Checked, Unchecked or Indeterminate. Writes through Included are always stored, while writes
 * through CheckState are ignored when Enabled is false.
 */
using Devart.Shell.Controls;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare.Wizards
{
    public class IncludeNulableInfo : ICheckable
    {
        private bool? checkState;
        private bool enabled = true;

        public IncludeNulableInfo(bool? included)
        {
            this.checkState = included;
        }

        public bool? Included
        {
            get
            {
                return this.checkState;
            }
            set
            {
                this.checkState = value;
            }
        }

        #region ICheckable Members

        public CheckState CheckState
        {
            get
            {
                // A null flag is shown as Indeterminate, so a control can display a mixed state.
                if (this.checkState == null)
                {
                    return CheckState.Indeterminate;
                }
                else
                {
                    return this.checkState == true ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            set
            {
                if (Enabled)
                {
                    // Every state other than Checked, including Indeterminate, is stored as false,
                    // so this setter can never restore null.
                    this.checkState = value == CheckState.Checked;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }
        #endregion
    }
}
