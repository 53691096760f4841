using System.Windows;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IEditorAdapterService
	{
		FrameworkElement GetHostElement(IVsTextView view);

		object GetDataBuffer(IVsTextLines textLines);
	}
}
