using System.Globalization;
using System.IO;

namespace Devart.Shell.Common.Document
{
	public static class DocumentUtils
	{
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
