using System.Globalization;
using System.IO;

namespace Devart.Shell.Common.Document
{
	public static class DocumentUtils
	{
		public static string GetDefaultFileName(IProject project, string name, string extension, bool unique)
		{
			string fileName = name + extension;
			for (int i = 1; unique && ServiceManager.Documents.FindDocument(fileName) != null; i++)
				fileName = string.Format(CultureInfo.InvariantCulture, "{0} ({1}){2}", name, i, extension);
			return fileName;
		}

		public static string GenerateSqlMoniker(string name, string view)
		{
			if (!string.IsNullOrEmpty(name))
				return Path.ChangeExtension(name, ".sql");
			for (int i = 1; ; i++)
			{
				string moniker = string.Format(CultureInfo.InvariantCulture, "SQL{0}.sql", i);
				if (ServiceManager.Documents.FindDocument(moniker) == null)
					return moniker;
			}
		}
	}
}
