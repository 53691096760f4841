using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("49EC212D-A1EA-434D-A3F2-33A9738EA71F")]
	public interface IOutputService : IService
	{
		IWindow Window { get; }

		void OutputString(string paneName, string text, bool showTime = false);

		void BeginGroup(string paneName, string text, bool showTime);

		void EndGroup(string paneName, string text, bool showTime);

		void SetScroll(string paneName, bool scroll);
	}
}
