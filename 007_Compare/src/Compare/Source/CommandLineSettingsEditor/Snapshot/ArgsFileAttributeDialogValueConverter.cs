/*
 * Reads and writes the snapshot file path on SnapshotCommandLineParameters, and offers a save-file
 * dialog that is filtered to .snap files and seeded with the current path.
 */
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	public class ArgsFileAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
	{
		public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
		{
			return CmdSettingsEditorUtils.GetSaveFileDialogValue(out newValue, ((SnapshotCommandLineParameters)model.Parameters).File, "Snapshot (*.snap) | *.snap");
		}

		public object GetValueFromModel(CmdEditorBuilderModel model)
		{
			return ((SnapshotCommandLineParameters)model.Parameters).File;
		}

		/// <summary>
		/// The as cast stores null whenever the value is not a string.
		/// </summary>
		public void SetValueToModel(CmdEditorBuilderModel model, object value)
		{
			((SnapshotCommandLineParameters)model.Parameters).File = (value as string);
		}
	}
}
