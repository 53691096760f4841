using System;

namespace ogPAksep82HK5YnJOju
{
	internal static class ResourceStringLookup
	{
		public static string Dn2jV6t8SZ(int id)
		{
			switch (id)
			{
				case 92:
					return "Shell";
				case 106:
					return "CheckUpdatesOnStartup";
				case 152:
					return "Tahoma";
				case 168:
					return "lblSettings";
				case 224:
					return "chkCheckUpdates";
				case 276:
					return "Check for updates on startup";
				case 354:
					return "tlpMain";
				case 588:
					return ".html";
				case 1426:
					return "DataComparer";
				case 1478:
					return "SchemaComparer";
				case 1632:
					return "StartPage";
				case 2016:
					return "http://www.devart.example/";
				case 5294:
					return "Projects";
				case 8308:
					return "DataGenerator";
				case 12662:
					return "&";
				case 12682:
					return "Segoe UI";
				case 12702:
					return ".dgen";
				case 12716:
					return "for MySQL";
				case 12738:
					return "StartPage";
				case 12760:
					return "home";
				case 12772:
					return "New...";
				case 12788:
					return "New Data Generation...";
				case 12836:
					return "Open...";
				case 12854:
					return "Open an existing data generator";
				case 12920:
					return "Standard";
				case 12940:
					return "elementHost";
				case 12966:
					return "StartPageToolWindowControl";
				case 13182:
					return "Server:";
				case 13200:
					return "Database:";
				case 13222:
					return "sytaTor";
				case 13240:
					return "Data Generator";
				case 13272:
					return "Settings";
				case 13292:
					return "ConnectionString";
				case 13328:
					return "Provider";
				case 13348:
					return "CategoryId";
				case 13372:
					return "DatabaseName";
				case 13400:
					return "Data Source";
				case 13426:
					return "Server";
				case 13442:
					return "Host";
				case 13454:
					return "Port";
				case 13466:
					return ":{0}";
				case 14086:
					return "(";
				case 14092:
					return ")";
				case 14574:
					return "RestoreOpenDocuments";
				case 14704:
					return "QueryBuilder";
				case 14754:
					return "Analytics";
				case 14776:
					return "ShowStatusBar";
				case 14806:
					return "ShowSplash";
				case 14830:
					return "SendStatistics";
				case 14866:
					return "WindowsMenuItemCount";
				case 14910:
					return "MruItemsCount";
				case 14940:
					return "EnableFormSkins";
				case 14980:
					return "VisualStyle";
				case 15006:
					return "StartupAction";
				case 15036:
					return "AlwaysShowStartPageAtStartup";
				case 15096:
					return "RestoreDocuments";
				case 15132:
					return "Visual settings";
				case 15166:
					return "lblSkin";
				case 15182:
					return "Skin:";
				case 15198:
					return "cmbSkin";
				case 15214:
					return "chkMainFormSkin";
				case 15248:
					return "Use skin for main form";
				case 15296:
					return "lblEnvironment";
				case 15348:
					return "Environment settings";
				case 15392:
					return "lblStartup";
				case 15410:
					return "At start-up:";
				case 15438:
					return "cmbStartup";
				case 15456:
					return "chkShowSplash";
				case 15486:
					return "Show splash screen at start-up";
				case 15550:
					return "chkShowStatusBar";
				case 15586:
					return "Show status bar";
				case 15622:
					return "lblDisplayWindows";
				case 15658:
					return "Display";
				case 15676:
					return "spnWindowsCount";
				case 15724:
					return "n0";
				case 15732:
					return "lblMenuItems";
				case 15758:
					return "items in Windows menu";
				case 15804:
					return "lblDisplayRecent";
				case 15838:
					return "spnRecentCount";
				case 15872:
					return "lblRecentlyUsed";
				case 15904:
					return "items in recently used lists";
				case 15964:
					return "chkSendStatistics";
				case 16002:
					return "Send anonymous usage statistics to help improve the product";
				case 16142:
					return "tlpStartup";
				case 16182:
					return "GeneralOptionsControl";
				case 19062:
					return "Edition";
				case 19080:
					return "HardwareId";
				case 19104:
					return "LicenseNumber";
				case 19134:
					return "Product";
				case 19214:
					return "Version";
				case 19232:
					return "ActivationKey";
				case 19262:
					return "UseMacHID";
				default:
					throw new ArgumentOutOfRangeException(nameof(id));
			}
		}
	}
}
