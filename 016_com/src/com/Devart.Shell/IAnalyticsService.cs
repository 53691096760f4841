using System;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("BCAE8E43-F257-4DC3-8535-06CBB54F36D8")]
	public interface IAnalyticsService : IService
	{
		void Track(Exception exception, object parameters = null);
	}
}
