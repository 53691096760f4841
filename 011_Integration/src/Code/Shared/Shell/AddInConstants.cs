/*
 * Holds identifiers shared across the add-in: tool window and command-set GUIDs, command bar
 * names, Object Explorer URN paths, host major versions and numeric command IDs. A GUID is kept as
 * a string constant, which attributes and switch labels can use. Next to it sits a static readonly
 * Guid built from that string for runtime comparisons.
 */
using System;

namespace Devart.Shell
{
	/// <summary>
	/// Each Guid field is parsed from the string constant just above it when the class is first
	/// used. A malformed string would throw TypeInitializationException on that first access, not
	/// at compile time.
	/// </summary>
	static class ToolWindows
	{
		public const string SourceControlDataViewerId		= "A8009E8B-9327-4534-9F62-4E09F85C717E";

		public static readonly Guid SourceControlDataViewer	= new Guid(SourceControlDataViewerId);

		public const string StartPageId					= "22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93";

		public static readonly Guid StartPage				= new Guid(StartPageId);

		public const string ScriptPreviewId					= "5B6A2C4E-0D3F-4C1B-9E7A-3F2D1C0B9A84";

		public static readonly Guid ScriptPreview			= new Guid(ScriptPreviewId);
	}

	internal class AddInConstants
	{
		#region GUID identifiers

		public const string SqlCompleteConnectId		= "CD02AD75-D0B6-4f1a-856B-615465511FE9";
		public const string TracerId					= "6F6CD163-DC10-4E40-A2E1-E26C70C535DE";
		public const string FrameFactoryId				= "BA160B20-34BB-4627-9A1D-2411BB7B29CB";

		public const string SSMS2008ConnectId			= "945EEAF6-6166-4079-A1C1-264C4A6F8078";
		public const string SSMS2012ConnectId			= "6008FAE1-84CC-4324-8028-A6ED2A28A1C5";

		#endregion

		#region Text view names

		public const string HighlightLayerName				= "DevartHighlightLayer";

		#endregion

		#region ObjectExplorerManager roots

		/// <summary>
		/// URN roots are slash-separated paths, so the folder and database entries extend the
		/// server root; for example, "Server/Database" is "Server" plus one level.
		/// </summary>
		public const string ObjectExplorerServerUrn			= "Server";
		public const string ObjectExplorerServerDatabasesFolderUrn = "Server/DatabasesFolder";
		public const string ObjectExplorerServerDatabaseUrn = "Server/Database";
		
		#endregion

		#region Text view GUID's

		/// <summary>
		/// Refers to SsmsEditorCommandSetGUID, which is declared further down. That is legal
		/// because it is a const, and the Guid constructor accepts its braced form.
		/// </summary>
		public readonly static Guid EditorCommandSetGUID			= new Guid(SsmsEditorCommandSetGUID);
		public readonly static Guid ExtensionManagerGUID			= new Guid("316F4DE6-3CA4-4f0d-B003-962D28F65238");

		public const string ShellGUID = "89980593-AB0F-444E-945F-1C20F5603D4D";

        public const string OldCmdBarNameSqlComplete    = "SqlComplete";
		public const string CmdBarNameSqlComplete		= "BarNameSqlCompleteBar";

		public const string CmdBarSqlCompletePopup		= "CmdNameSqlCompletePopup";

		public const string CmdBarSqlCompleteQueryResultPopup						= "CmdBarSqlCompleteQueryResultPopup";
		public const string CmdBarSqlCompleteQueryResultGenerateScriptAsPopup		= "CmdBarSqlCompleteQueryResultGenerateScriptAsPopup";
		public const string CmdBarSqlCompleteQueryResultCopyColumnsPopup			= "CmdBarSqlCompleteQueryResultCopyColumnsPopup";

		public const string CmdBarMenuTrace			= "CmdBarMenuTrace";
		public const string CmdBarWindowMenuPopup	= "CmdBarWindowMenuPopup";
		public const string CmdBarEditIntelliSense	= "CmdBarEditIntelliSense";
		public const string CmdBarTabsColor			= "CmdBarTabsColor";
		public const string CmdBarRecentTabs		= "CmdBarRecentTabs";
		public const string CmdBarRecentTabsTopMenu	= "CmdBarRecentTabsTopMenu";

		/// <summary>
		/// These three strings keep the braced form, while the other GUID strings in this file are
		/// bare. A plain string comparison between the two forms of the same GUID would not match.
		/// </summary>
		public const string SsmsEditorCommandSetGUID	= "{52692960-56BC-4989-B5D3-94C47A513E8D}";
		public const string VsEditorCommandSetGUID		= "{9B4D11B1-130A-4852-94E1-C147491101F6}";
		public const string Vs10TeamSystemEditorCommandSetGUID = "{09E21035-245E-4FFE-AE74-105773C29CC7}";

		#endregion

		#region IDE Versions

		/// <summary>
		/// Host major version numbers. The two series overlap, so a number means nothing without
		/// knowing which host is running: 10 is both VisualStudio2010 and ManagementStudio2008. The
		/// Management Studio series is also not contiguous: 2017 is 14 and 2018 jumps to 18.
		/// </summary>
		public const int VisualStudio2008				= 9;
		public const int VisualStudio2010				= 10;
		public const int VisualStudio2012				= 11;
		public const int VisualStudio2013				= 12;
		public const int VisualStudio2015				= 14;
		public const int VisualStudio2017				= 15;
		public const int VisualStudio2019				= 16;

		public const int ManagementStudio2005			= 9;
		public const int ManagementStudio2008			= 10;
		public const int ManagementStudio2012			= 11;
		public const int ManagementStudio2014			= 12;
		public const int ManagementStudio2016			= 13;
		public const int ManagementStudio2017			= 14;
		public const int ManagementStudio2018			= 18;
		public const int ManagementStudio19				= 19;
		public const int ManagementStudio20				= 20;

		#endregion

		#region Command ID's

		/// <summary>
		/// Command IDs are numbered within a command set, so the same number can mean different
		/// commands in different sets. The Ssms and Vs disconnect and database-changed IDs are
		/// separate values.
		/// </summary>
		public const int QueryExecuteCmdId				=  1;
		public const int QueryCancelCmdId				=  3;
		public const int SsmsDatabaseChangedCmdId		=  4;
		public const int RefreshLocalCacheCmdId			=  70;
		public const int SsmsDisconnectCmdId			= 51;
		public const int SsmsDisconnectAllCmdId			= 52;
		public const int VsDatabaseChangedCmdId			= 25858;
		public const int VsDisconnectCmdId				= 1540;

		#endregion

		#region Visual Studio Editions

		public const string IdeEditionStd				= "Standard";
		public const string IdeEditionPro				= "Professional";
		public const string IdeEditionEnt				= "Enterprise";

		#endregion
	}
}
