using Hardware;
using Views;

namespace Licensing.Deactivation
{
    using Devart.Shell;

    /// <summary>
    /// The product deactivation result.
    /// </summary>
    internal class DeactivationRecord : IProductHardware
    {
        private readonly IProductInfo product;

        private ViewMode errorCode;
        private string errorMessage;
        private readonly string hardwareId;

        public DeactivationRecord(IProductInfo product, string hardwareId)
        {
            this.product = product;
            this.hardwareId = hardwareId;
        }

        /// <summary>
        /// Gets the product info.
        /// </summary>
        public IProductInfo Product => this.product;

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        public ViewMode ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        /// <summary>
        /// Gets the hardware id.
        /// </summary>
        public string HardwareId => this.hardwareId;
    }
}
