using Devart.Shell.Controls;

namespace Devart.SytaTor.DataEditor.XtraGrid.ViewInfo
{
	public class DataEditorGridViewInfo : CheckColumnGridViewInfo
	{
		public DataEditorGridViewInfo(CheckColumnGridView owner) : base(owner)
		{
		}
	}
}
