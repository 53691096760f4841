/*
 * Holds the outcome of one activation attempt: an error message, an error code and whether manual
 * activation may be tried. Each value is exposed both through settable properties and through
 * read-only interface members that read the same fields.
 */
using Activation;
using Options;

namespace Licensing.Results
{
    internal class ActivationResult : IActivationOptions
    {
        private string errorMessage;
        private bool canActivateManually;
        private ActivationState errorCode;

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the user can try to activate a product manualy.
        /// </summary>
        public bool CanActivateManually
        {
            get { return this.canActivateManually; }
            set { this.canActivateManually = value; }
        }

        public ActivationState ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }

        /// <summary>
        /// Read-only view of the same field as ErrorMessage.
        /// </summary>
        public string Message
        {
            get { return this.errorMessage; }
        }

        /// <summary>
        /// Returns the same field as CanActivateManually.
        /// </summary>
        public bool Pc8qodKOQl
        {
            get { return this.canActivateManually; }
        }

        /// <summary>
        /// True only when the error code is exactly ActivationSuccess; every other state counts as
        /// a failure.
        /// </summary>
        public bool YHtqMLlBhB()
        {
            return this.errorCode == ActivationState.ActivationSuccess;
        }

        /// <summary>
        /// Manual activation is allowed by default; the error code stays at the enum's default
        /// value until set.
        /// </summary>
        public ActivationResult()
        {
            this.canActivateManually = true;
        }
    }
}
