namespace Devart.Shell
{
	public interface IPersistFileFormat
	{
		string[] GetFormatList();

		void Save(string targetFilePath, int formatIndex, bool saveCopy);
	}
}
