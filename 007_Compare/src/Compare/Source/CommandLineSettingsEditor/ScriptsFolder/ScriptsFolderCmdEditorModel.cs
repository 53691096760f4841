/*
 * Editor model for the scripts-folder command: it turns the enabled attributes into command-line
 * text through a ScriptsFolderCommandLineGenerator, which is resolved from the container with the
 * same parameters.
 */
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.Shell;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	public class ScriptsFolderCmdEditorModel : CmdEditorBuilderModel
	{
		protected ScriptsFolderCommandLineGenerator commandLineGenerator;

		public ScriptsFolderCmdEditorModel(IIocContainer container, ScriptsFolderCommandLineParameters parameters)
			: base(container, parameters)
		{
			commandLineGenerator = container.Resolve<ScriptsFolderCommandLineGenerator>(container, parameters);
		}

		protected virtual List<string> GetEnabledAttributes()
		{
			ScriptsFolderCommandLineParameters parameters = (ScriptsFolderCommandLineParameters)base.Parameters;
			// The two flag states are copied into the parameters before the key list is built, so
			// the generator reads current values.
			parameters.IncludeData = base.AttributesToEnabledStatus["includedata"];
			parameters.ShouldClearFolder = base.AttributesToEnabledStatus["clearfolder"];
			// Includedata and clearfolder are listed even when disabled, so the generator still
			// sees their false values. For example, with only path enabled the list holds
			// scriptsfolder, then path, includedata and clearfolder in dictionary order.
			return new List<string> { "scriptsfolder" }.Concat(from el in base.AttributesToEnabledStatus
				where el.Value || el.Key == "includedata" || el.Key == "clearfolder"
				select el.Key).ToList();
		}

		public override string GetCmdText()
		{
			return commandLineGenerator.GetCommandLineText(GetEnabledAttributes());
		}

		public override string GetGeneratorType()
		{
			return "ScriptFolder";
		}
	}
}
