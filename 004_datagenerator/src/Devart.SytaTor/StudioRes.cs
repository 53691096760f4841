namespace Devart.SytaTor
{
	public static class StudioRes
	{
		public static string AppEnvGeneralOptions_chkCheckUpdatesOnStartup_Properties_Caption
		{
			get { return "Check for updates on startup"; }
		}

		public static string AppEnvGeneralOptions_chkMainFormSkin_Properties_Caption
		{
			get { return "Use skin for main form"; }
		}

		public static string AppEnvGeneralOptions_chkSendStatistics_Properties_Caption
		{
			get { return "Send anonymous usage statistics to help improve the product"; }
		}

		public static string AppEnvGeneralOptions_chkShowSplash_Properties_Caption
		{
			get { return "Show splash screen at start-up"; }
		}

		public static string AppEnvGeneralOptions_chkShowStatusBar_Properties_Caption
		{
			get { return "Show status bar"; }
		}

		public static string AppEnvGeneralOptions_lbDisplayRecent_Text
		{
			get { return "Display"; }
		}

		public static string AppEnvGeneralOptions_lbDisplayWindows_Text
		{
			get { return "Display"; }
		}

		public static string AppEnvGeneralOptions_lbEnvironmetSettingsLine_Text
		{
			get { return "Environment settings"; }
		}

		public static string AppEnvGeneralOptions_lbMenuItems_Text
		{
			get { return "items in Windows menu"; }
		}

		public static string AppEnvGeneralOptions_lbRecentlyUsed_Text
		{
			get { return "items in recently used lists"; }
		}

		public static string AppEnvGeneralOptions_lbSettingsPan_Text
		{
			get { return "Visual settings"; }
		}

		public static string AppEnvGeneralOptions_lbSkin_Text
		{
			get { return "Skin:"; }
		}

		public static string AppEnvGeneralOptions_lbStart_Text
		{
			get { return "At start-up:"; }
		}
	}
}
