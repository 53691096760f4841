using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("51BEAFD1-F4B3-5B85-8DFE-CFE64FD33C99")]
	public interface IVsPropertyBrowserService
	{
		void UpdateSelectionContainer(IVsWindowFrame windowFrame, ICollection selectedObjects);
	}
}
