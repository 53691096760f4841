/*
 * Defines integer command identifiers for two command sets, plus string type names in VsUIType.
 * Both command classes name LeaveFeedback, MoreTools, Help, CheckUpdates and About, but with
 * different numbers. An id therefore has meaning only together with its class.
 */
namespace Devart.SytaTor.Integration {
	static class SqlSearchCmdId {
		public const int ObjectSearch = 4177;

		public const int LeaveFeedback = 353;
		public const int SuggestFeature = 354;
		public const int MoreTools = 355;
		public const int Help = 356;
		public const int CheckUpdates = 357;
		public const int About = 358;
	}

	/// <summary>
	/// Ids are grouped by hex range: 0x100 for global commands, 0x110 for window toolbar commands,
	/// and 0x161 to 0x168 for help menu items, skipping 0x162.
	/// </summary>
	static class SqlTestSupportCmdId {

		// Global aplication commands.
		public const int InstallTestFramework = 0x0100; // &H100
		public const int InstallSampleDatabase = 0x101;

		// Window toolbar commands.
		public const int ViewTestList = 0x110;
		public const int AddNewTest = 0x111;

		// Help menu options.
		public const int LeaveFeedback = 0x161;
		public const int MoreTools = 0x163;
		public const int Help = 0x164;
		public const int CheckUpdates = 0x165;
		public const int About = 0x166;
		public const int ActivateProduct = 0x167;
		public const int DeactivateProduct = 0x168;
	}


	static class VsUIType {
		public const string Bitmap = "VsUI.Bitmap";
		/// <summary>
		/// Bool maps to "VsUI.Boolean", so the string cannot be built from the member name; use the
		/// constant.
		/// </summary>
		public const string Bool = "VsUI.Boolean";
		public const string Byte = "VsUI.Byte";
		public const string Char = "VsUI.Char";
		public const string Collection = "VsUI.Collection";
		public const string Color = "VsUI.Color";
		public const string DataSource = "VsUI.DataSource";
		public const string DateTime = "VsUI.DateTime";
		public const string Decimal = "VsUI.Decimal";
		public const string Dispatch = "VsUI.Dispatch";
		public const string Double = "VsUI.Double";
		public const string DWord = "VsUI.DWord";
		public const string Icon = "VsUI.Icon";
		public const string ImageList = "VsUI.ImageList";
		public const string Int16 = "VsUI.Int16";
		public const string Int32 = "VsUI.Int32";
		public const string Int64 = "VsUI.Int64";
		public const string QWord = "VsUI.QWord";
		public const string Single = "VsUI.Single";
		public const string String = "VsUI.String";
		public const string Unknown = "VsUI.Unknown";
		public const string Word = "VsUI.Word";
	}
}
