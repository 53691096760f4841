/*
 * Sets restore-document defaults: reopen open documents, do not reactivate the last active window,
 * and restore only the pipe-separated listed file types.
 */
using Devart.Shell;

namespace RestoreOptions
{
	[OptionGroup(Name = "RestoreDocuments")]
	internal class DocumentRestoreOptions : Devart.Shell.RestoreDocumentsOptionGroup
	{
		public DocumentRestoreOptions()
		{
			ChangeDefaultValue("RestoreOpenDocuments", true);
			ChangeDefaultValue("ActivateLastActiveWindow", false);
			ChangeDefaultValue("RestorableFileTypes", "sql|xml|txt|dgen");
		}

	}
}
