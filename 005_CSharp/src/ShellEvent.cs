using System.Runtime.CompilerServices;
using Devart.Shell;
using XpZO05cWCNiiyEwdPe;

namespace Events
{
	internal class ShellEvent : CompositePresentationEvent<LicenseActivationMessage>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShellEvent()
		{
		}
	}
}
