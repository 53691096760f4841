/*
 * Mutable state for an activation page: a product, an activation key, a confirmation flag and a
 * dialog result. Each is exposed through plain getters and setters that do no validation.
 */
namespace Activation.Model
{
    using System.Windows.Forms;
    using Devart.Shell;

    internal class ActivationState
    {
        private IProductInfo product;
        private string activationKey;
        /// <summary>
        /// Backs GetIsConfirmed and SetIsConfirmed.
        /// </summary>
        private bool tryReactivate;
        /// <summary>
        /// Stays DialogResult.None until SetDialogResult is called.
        /// </summary>
        private DialogResult dialogResult;

        public IProductInfo GetProduct()
        {
            return this.product;
        }

        public void SetProduct(IProductInfo product)
        {
            this.product = product;
        }

        public string ActivationKey
        {
            get { return this.activationKey; }
            set { this.activationKey = value; }
        }

        public bool GetIsConfirmed()
        {
            return this.tryReactivate;
        }

        public void SetIsConfirmed(bool value)
        {
            this.tryReactivate = value;
        }

        public DialogResult GetDialogResult()
        {
            return this.dialogResult;
        }

        public void SetDialogResult(DialogResult value)
        {
            this.dialogResult = value;
        }
    }
}
