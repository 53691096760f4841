using Devart.Shell.Common;

namespace Devart.Shell
{
	/// <summary>
	/// User browses the list of categories, which defines the hierarchy of keys in the configuration file.
	/// </summary>
	public class GeneralUserSettingsCategory : UserSettingsCategoryAttribute
	{
		/// <summary>
		/// The general category.
		/// </summary>
		public const string Category = "General";

		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralUserSettingsCategory"/> class.
		/// </summary>
		public GeneralUserSettingsCategory()
			: base(Category)
		{
			Name = ShellSR.UserSettings_GeneralCaption;
			Description = ShellSR.UserSettings_GeneralDescription;
			Resource = typeof(ShellSR);
			Order = 0;
		}
	}

	/// <summary>
	/// User browses the list of categories, which defines the hierarchy of keys in the configuration file.
	/// </summary>
	public class OptionsUserSettingsCategory : UserSettingsCategoryAttribute
	{
		/// <summary>
		/// The general category.
		/// </summary>
		public const string Category = "Options";

		/// <summary>
		/// Initializes a new instance of the <see cref="OptionsUserSettingsCategory"/> class.
		/// </summary>
		public OptionsUserSettingsCategory()
			: base(Category)
		{
			Name = ShellSR.UserSettings_OptionsCaption;
			Description = ShellSR.UserSettings_OptionsDescription;
			Resource = typeof(ShellSR);
			Order = 1;
		}
	}

	/// <summary>
	/// User browses the list of categories, which defines the hierarchy of keys in the configuration file.
	/// </summary>
	public class EnvironmentUserSettingsCategory : UserSettingsCategoryAttribute
	{
		/// <summary>
		/// The environment category.
		/// </summary>
		public const string Category = "Environment";

		/// <summary>
		/// Initializes a new instance of the <see cref="EnvironmentUserSettingsCategory"/> class.
		/// </summary>
		public EnvironmentUserSettingsCategory()
			: base(Category)
		{
			Name = ShellSR.OptionsForm_Environment;
			Description = ShellSR.OptionsForm_EnvironmentDescription;
			Resource = typeof(ShellSR);
			Parent = OptionsUserSettingsCategory.Category;
		}
	}

	/// <summary>
	/// User browses the list of categories, which defines the hierarchy of keys in the configuration file.
	/// </summary>
	public class TextEditorUserSettingsCategory : UserSettingsCategoryAttribute
	{
		/// <summary>
		/// The environment category.
		/// </summary>
		public const string Category = "TextEditor";

		/// <summary>
		/// Initializes a new instance of the <see cref="TextEditorUserSettingsCategory"/> class.
		/// </summary>
		public TextEditorUserSettingsCategory()
			: base(Category)
		{
			Name = TextEditorSR.UserSettings_TextEditorCaption;
				Description = TextEditorSR.UserSettings_TextEditorDescription;
			Resource = typeof (TextEditorSR);
			Parent = OptionsUserSettingsCategory.Category;
			Order = 10;
		}
	}

	/// <summary>
	/// User browses the list of categories, which defines the hierarchy of keys in the configuration file.
	/// </summary>
	public class DocumentsUserSettingsCategory : UserSettingsCategoryAttribute
	{
		/// <summary>
		/// The documents category.
		/// </summary>
		public const string Category = "Documents";

		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentsUserSettingsCategory"/> class.
		/// </summary>
		public DocumentsUserSettingsCategory()
			: base(Category)
		{
			Name = ShellSR.OptionsForm_Documents;
			Description = ShellSR.OptionsForm_DocumentsDescription;
			Resource = typeof(ShellSR);
			Parent = EnvironmentUserSettingsCategory.Category;
			Order = 30;
		}
	}
}
