using Devart.Shell.Studio;

namespace Devart.Shell
{
	public class RestoreDocumentsOptionGroup : OptionGroupBase
	{
		public RestoreDocumentsOptionGroup()
		{
			AddOption("RestoreOpenDocuments", false);
			AddOption("ActivateLastActiveWindow", true);
			AddOption("RestorableFileTypes", "sql");
		}
	}
}
