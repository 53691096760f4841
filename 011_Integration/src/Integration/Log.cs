using System;
using System.Diagnostics;

namespace Devart.SytaTor.Integration
{
	public class Log
	{
		private readonly TraceSource source;

		public Log(string name)
		{
			source = new TraceSource(name, SourceLevels.Information);
		}

		public void TraceInformation(string message)
		{
			source.TraceInformation(message);
		}

		public void TraceException(Exception exception)
		{
			source.TraceEvent(TraceEventType.Error, 0, exception.ToString());
		}
	}
}
