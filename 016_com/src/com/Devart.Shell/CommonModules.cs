using System;

namespace Devart.Shell
{
	public static class CommonModules
	{
		public static readonly Guid ProjectsGuid = new Guid("5B0E7C61-2A54-4F3D-9C1B-8E3F6A2D4C17");
	}
}
