/*
 * Message icon kinds where aliases share one value: Stop, Error and Hand all equal 16.
 */
namespace Devart.Shell
{
	public enum MessageIcon
	{
		None,
		Stop = 16,
		Error = 16,
		Hand = 16,
		Question = 32,
		Warning = 48,
		Exclamation = 48,
		Information = 64,
		Asterisk = 64,
		Success = 80
	}
}
