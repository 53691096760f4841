/*
 * Carries a success flag and an optional message; Empty returns the default value, with Succeeded
 * false and Message null.
 */
namespace ProductRegistration
{
    internal struct OperationResult
    {
        public string Message;

        public bool Succeeded;

        public static OperationResult Empty()
        {
            return default(OperationResult);
        }

        public bool IsMessageEmpty()
        {
            return string.IsNullOrEmpty(Message);
        }
    }
}
