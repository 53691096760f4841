namespace Devart.Shell.Common
{
	using System.Xml;

	/// <summary>
	/// Allows to import and export options values.
	/// </summary>
	public class UserSettingsProvider : IUserSettings
	{
		/// <summary>
		/// Exports options of specified category using <see cref="System.Xml.XmlTextWriter"/>.
		/// </summary>
		/// <param name="category">The category. If the value of <b>null</b> then exports options of all categories.</param>
		/// <param name="writer">Instance of class <see cref="System.Xml.XmlTextWriter"/>.</param>
		public void ExportSettings(string category, XmlTextWriter writer)
		{
			((IUserSettings)ServiceManager.GetService<IOptionService>()).ExportSettings(category, writer);
		}

		/// <summary>
		/// Imports options of specified category using <see cref="System.Xml.XmlTextReader"/>.
		/// </summary>
		/// <param name="category">The category. If the value of <b>null</b> then imports options of all categories.</param>
		/// <param name="reader">Instance of class <see cref="System.Xml.XmlTextReader"/>.</param>
		public void ImportSettings(string category, XmlTextReader reader)
		{
			((IUserSettings)ServiceManager.GetService<IOptionService>()).ImportSettings(category, reader);
		}

		/// <summary>
		/// Sets the default values of options of specified category.
		/// </summary>
		/// <param name="category">The category. If the value of <b>null</b> then sets the default values of options of all categories.</param>
		public void ResetSettings(string category)
		{
			((IUserSettings)ServiceManager.GetService<IOptionService>()).ResetSettings(category);
		}
	}
}
