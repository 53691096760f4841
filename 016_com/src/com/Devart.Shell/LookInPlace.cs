/*
 * Lists scopes to look in, from the current document out to files on disk.
 */
namespace Devart.Shell
{
	public enum LookInPlace
	{
		None,
		CurrentDocument,
		CurrentWindow,
		Selection,
		AllOpenDocuments,
		CurrentProject,
		FilesOnDisk
	}
}
