/*
 * Editor model for the snapshot command: it builds command-line text from the enabled attributes
 * using a SnapshotCommandLineGenerator resolved with the same parameters.
 */
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.Shell;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	public class SnapshotCmdEditorModel : CmdEditorBuilderModel
	{
		protected SnapshotCommandLineGenerator commandLineGenerator;

		public SnapshotCmdEditorModel(IIocContainer container, SnapshotCommandLineParameters parameters)
			: base(container, parameters)
		{
			commandLineGenerator = container.Resolve<SnapshotCommandLineGenerator>(container, parameters);
		}

		public override string GetGeneratorType()
		{
			return "Snapshot";
		}

		public override string GetCmdText()
		{
			List<string> list = new List<string>();
			// The command name goes first, and NeedCompress is synced from the compress toggle
			// before the keys are listed.
			list.Add("snapshot");
			(base.Parameters as SnapshotCommandLineParameters).NeedCompress = base.AttributesToEnabledStatus["compress"];
			// "compress" is always included so the generator sees its state, even when it is
			// false.
			list.AddRange(from el in base.AttributesToEnabledStatus
				where el.Value || el.Key == "compress"
				select el.Key);
			return commandLineGenerator.GetCommandLineText(list);
		}
	}
}
