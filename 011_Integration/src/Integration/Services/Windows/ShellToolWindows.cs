using System;

namespace Devart.SytaTor.Integration.Services.Windows
{
	internal static class ShellToolWindows
	{
		public static readonly Guid PropertyBrowser = new Guid("EEFA5220-E298-11D0-8F78-00A0C9110057");
	}
}
