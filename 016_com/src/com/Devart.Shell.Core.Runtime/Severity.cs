/*
 * Severity scale from OK at 0 to FatalError at 25, with gaps between the values.
 */
namespace Devart.Shell.Core.Runtime
{
	public enum Severity
	{
		OK,
		QueryInput = 1,
		Cancel = 5,
		Terminate = 6,
		Warning = 11,
		Error = 15,
		SevereError = 16,
		CriticalError = 20,
		FatalError = 25
	}
}
