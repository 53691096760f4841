/*
 * Builds the command-line settings editor for the scripts-folder command. It declares six
 * attributes and decides which start enabled from the current parameter values. It maps each key
 * to a localized caption and to a value view model. InitializeModel resolves a
 * ScriptsFolderCmdEditorModel from the container to hold the parameters. The enabled-status logic
 * reads those parameters through base.Model, so it depends on InitializeModel having set the model
 * first.
 */
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;
using Devart.Shell;
using Devart.Shell.UI;
using System.Collections.Generic;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	public class ScriptsFolderCmdEditorBuilder : CmdEditorBuilder
	{
		/// <summary>
		/// Key that heads the generated command; it matches the "scriptsfolder" token that
		/// ScriptsFolderCmdEditorModel puts first in its attribute list.
		/// </summary>
		public override string MainAttributeName
		{
			get
			{
				return "scriptsfolder";
			}
		}

		public ScriptsFolderCmdEditorBuilder(IIocContainer container, ScriptsFolderCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		/// <summary>
		/// All six attributes are created the same way: null second argument, value unlocked and
		/// type keys on. List order follows the key order written here.
		/// </summary>
		protected override IList<CmdAttributeViewModel> BuildAttributesViewModel()
		{
			return new List<CmdAttributeViewModel>
			{
				GetAttributeViewModel("connection", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("database", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("password", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("path", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("includedata", null, isLockValue: false, isUseTypeKeys: true),
				GetAttributeViewModel("clearfolder", null, isLockValue: false, isUseTypeKeys: true)
			};
		}

		/// <summary>
		/// An attribute starts enabled when its parameter holds something: a non-null connection, a
		/// non-empty path, database name or password, or a true IncludeData or ShouldClearFolder
		/// flag. For example, a Path of "" gives false for "path". Any other key falls back to the
		/// base rule.
		/// </summary>
		protected override bool GetAttributeEnabledStatus(string attributeKey)
		{
			ScriptsFolderCommandLineParameters parameters = (ScriptsFolderCommandLineParameters)base.Model.Parameters;
			string text = attributeKey;
			if (text == "path")
			{
				return !string.IsNullOrEmpty(parameters.Path);
			}
			bool result;
			if (text == "connection")
			{
				result = (parameters.Connection != null);
			}
			else
			{
				// The nested negated tests send "password" to the password check and "database" to
				// the database-name check. All other keys go on to the flag checks or the base.
				if (text != "database")
				{
					if (text != "password")
					{
						if (text == "includedata")
						{
							return parameters.IncludeData;
						}
						if (text == "clearfolder")
						{
							return parameters.ShouldClearFolder;
						}
						return base.GetAttributeEnabledStatus(attributeKey);
					}
					return !string.IsNullOrEmpty(parameters.Password);
				}
				result = !string.IsNullOrEmpty(parameters.DatabaseName);
			}
			return result;
		}

		protected override void InitializeModel(BaseCommandLineParameters parameters)
		{
			// The parameters are cast directly to ScriptsFolderCommandLineParameters, so any other
			// non-null parameter type throws InvalidCastException here.
			base.Model = base.Container.Resolve<ScriptsFolderCmdEditorModel>(base.Container, (ScriptsFolderCommandLineParameters)parameters);
		}

		/// <summary>
		/// Only "path" reports true here; every other attribute reports false.
		/// </summary>
		protected override bool GetAttributeInputState(string attributeKey)
		{
			return attributeKey == "path";
		}

		protected override string GetAttributeName(string attributeKey)
		{
			return attributeKey switch
			{
				"connection" => CompareRes.ScriptsfolderCommandLineSettingsEditor_Connection, 
				"database" => CompareRes.ScriptsfolderCommandLineSettingsEditor_Database, 
				"password" => CompareRes.ScriptsfolderCommandLineSettingsEditor_Password, 
				"path" => CompareRes.ScriptsfolderCommandLineSettingsEditor_Path, 
				"includedata" => CompareRes.ScriptsfolderCommandLineSettingsEditor_IncludeData, 
				"clearfolder" => CompareRes.ScriptsfolderCommandLineSettingsEditor_ClearFolder, 
				_ => base.GetAttributeName(attributeKey), 
			};
		}

		/// <summary>
		/// Connection and path get dialog-backed value view models, while database and password get
		/// plain ones. Includedata, clearfolder and unknown keys get null, so their state is
		/// carried only by the enabled status.
		/// </summary>
		protected override CmdAttributeValueViewModel GetAttributeValueViewModel(string attributeKey)
		{
			return attributeKey switch
			{
				"connection" => new CmdAttributeDialogValueViewModel(base.Model, new ConnectionAttributeDialogValueConverter()), 
				"database" => new CmdAttributeValueViewModel(base.Model, new DatabaseAttributeValueConverter()), 
				"password" => new CmdAttributeValueViewModel(base.Model, new PasswordAttributeValueConverter()), 
				"path" => new CmdAttributeDialogValueViewModel(base.Model, new ScriptsFolderAttributeDialogValueConverter()), 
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
