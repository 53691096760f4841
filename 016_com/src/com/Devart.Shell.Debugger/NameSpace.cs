/*
 * Namespace kinds numbered 0 to 3, with None set apart at 127.
 */
namespace Devart.Shell.Debugger
{
	public enum NameSpace
	{
		Cursor,
		PkgspecOrToplevel,
		PkgBody,
		Trigger,
		None = 127
	}
}
