/*
 * Kinds of shell directory, from per-user application data to temp.
 */
namespace Devart.Shell
{
	public enum ShellDirectoryType
	{
		ApplicationData,
		UserCommonApplicationData,
		CommonApplicationData,
		Temp
	}
}
