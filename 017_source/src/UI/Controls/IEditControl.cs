using DevExpress.XtraEditors.ViewInfo;

namespace Devart.Shell.Controls
{
	public interface IEditControl
	{
		BaseEditViewInfo FocusedEditViewInfo { get; }
	}
}
