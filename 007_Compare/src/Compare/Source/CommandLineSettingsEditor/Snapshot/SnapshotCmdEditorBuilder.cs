/*
 * Builds the command-line settings editor for the snapshot command. It declares five attributes
 * and decides which start enabled from the current parameter values. It maps each key to a
 * localized caption and to a value view model. InitializeModel resolves a SnapshotCmdEditorModel
 * from the container to hold the parameters. The enabled-status logic reads those parameters
 * through base.Model, so it depends on InitializeModel having run first.
 */
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;
using Devart.Shell;
using Devart.Shell.UI;
using System.Collections.Generic;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	public class SnapshotCmdEditorBuilder : CmdEditorBuilder
	{
		public override string MainAttributeName
		{
			get
			{
				// Key that heads the generated command; it matches the "snapshot" entry that
				// SnapshotCmdEditorModel adds first in GetCmdText.
				return "snapshot";
			}
		}

		public SnapshotCmdEditorBuilder(IIocContainer container, SnapshotCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		/// <summary>
		/// All five attributes use a null second argument, an unlocked value and type keys on.
		/// </summary>
		protected override IList<CmdAttributeViewModel> BuildAttributesViewModel()
		{
			return new List<CmdAttributeViewModel>
			{
				GetAttributeViewModel("connection", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("database", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("password", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("file", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("compress", null, isLockValue: false, isUseTypeKeys: true)
			};
		}

		/// <summary>
		/// An attribute starts enabled when its parameter holds something: a non-null connection, a
		/// non-empty database name, password or file, or a true NeedCompress. For example, a File
		/// of null gives false for "file". Unknown keys use the base rule.
		/// </summary>
		protected override bool GetAttributeEnabledStatus(string attributeKey)
		{
			SnapshotCommandLineParameters parameters = (SnapshotCommandLineParameters)base.Model.Parameters;
			string text = attributeKey;
			string text2 = text;
			if (text2 == "connection")
			{
				return parameters.Connection != null;
			}
			if (text2 == "database")
			{
				return !string.IsNullOrEmpty(parameters.DatabaseName);
			}
			if (text2 == "password")
			{
				return !string.IsNullOrEmpty(parameters.Password);
			}
			if (text2 == "file")
			{
				return !string.IsNullOrEmpty(parameters.File);
			}
			if (text2 == "compress")
			{
				return parameters.NeedCompress;
			}
			return base.GetAttributeEnabledStatus(attributeKey);
		}

		protected override void InitializeModel(BaseCommandLineParameters parameters)
		{
			// The parameters are cast directly, so a non-null object that is not
			// SnapshotCommandLineParameters throws InvalidCastException.
			base.Model = base.Container.Resolve<SnapshotCmdEditorModel>(base.Container, (SnapshotCommandLineParameters)parameters);
		}

		/// <summary>
		/// Only "file" reports true; all other keys report false.
		/// </summary>
		protected override bool GetAttributeInputState(string attributeKey)
		{
			return attributeKey == "file";
		}

		protected override string GetAttributeName(string attributeKey)
		{
			return attributeKey switch
			{
				"connection" => CompareRes.SnapshotCommandLineSettingsEditor_Connection, 
				"database" => CompareRes.SnapshotCommandLineSettingsEditor_Database, 
				"password" => CompareRes.SnapshotCommandLineSettingsEditor_Password, 
				"file" => CompareRes.SnapshotCommandLineSettingsEditor_File, 
				"compress" => CompareRes.SnapshotCommandLineSettingsEditor_Compress, 
				_ => base.GetAttributeName(attributeKey), 
			};
		}

		/// <summary>
		/// The file attribute uses ArgsFileAttributeDialogValueConverter for its save dialog.
		/// Compress and unknown keys get null, leaving compress to its enabled status alone.
		/// </summary>
		protected override CmdAttributeValueViewModel GetAttributeValueViewModel(string attributeKey)
		{
			return attributeKey switch
			{
				"connection" => new CmdAttributeDialogValueViewModel(base.Model, new ConnectionAttributeDialogValueConverter()), 
				"database" => new CmdAttributeValueViewModel(base.Model, new DatabaseAttributeValueConverter()), 
				"password" => new CmdAttributeValueViewModel(base.Model, new PasswordAttributeValueConverter()), 
				"file" => new CmdAttributeDialogValueViewModel(base.Model, new ArgsFileAttributeDialogValueConverter()), 
				_ => null, 
			};
		}

		/// <summary>
		/// No attribute of this editor has a dependency checker.
		/// </summary>
		protected override AttributeDependebcyCheker GetAttributeDependencyCheker(string attributeKey)
		{
			return null;
		}
	}
}
