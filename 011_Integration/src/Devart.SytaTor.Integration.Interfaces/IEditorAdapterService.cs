using System.Windows;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("45B3025E-6071-5804-ABD2-90D445C641C3")]
	public interface IEditorAdapterService
	{
		FrameworkElement GetHostElement(IVsTextView view);

		object GetDataBuffer(IVsTextLines textLines);
	}
}
