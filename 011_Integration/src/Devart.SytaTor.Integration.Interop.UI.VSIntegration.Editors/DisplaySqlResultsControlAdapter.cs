using System.Windows.Forms;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.Interop.UI.VSIntegration.Editors
{
	public class DisplaySqlResultsControlAdapter
	{
		private readonly object resultsControl;

		public DisplaySqlResultsControlAdapter(object resultsControl)
		{
			this.resultsControl = resultsControl;
		}

		public Control FirstGridPanel
		{
			get { return resultsControl.Get<Control>("m_firstGridPanel"); }
		}
	}
}
