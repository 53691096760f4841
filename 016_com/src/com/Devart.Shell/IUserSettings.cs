using System.Xml;

namespace Devart.Shell
{
	public interface IUserSettings
	{
		void ExportSettings(string category, XmlTextWriter writer);

		void ImportSettings(string category, XmlTextReader reader);

		void ResetSettings(string category);
	}
}
