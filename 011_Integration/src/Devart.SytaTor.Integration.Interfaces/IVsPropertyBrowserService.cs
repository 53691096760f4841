using System.Collections;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IVsPropertyBrowserService
	{
		void UpdateSelectionContainer(IVsWindowFrame windowFrame, ICollection selectedObjects);
	}
}
