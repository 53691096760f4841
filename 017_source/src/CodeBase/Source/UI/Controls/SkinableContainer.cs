using DevExpress.XtraEditors;

namespace Devart.Shell.Controls
{
	public class SkinableContainer : XtraUserControl
	{
	}
}
