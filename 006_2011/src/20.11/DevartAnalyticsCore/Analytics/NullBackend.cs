/*
 * The backend used when analytics is disabled: every call does nothing, so AnalyticsService needs
 * no checks.
 */
using System;
using System.Collections.Generic;

namespace Devart.AnalyticsCore.Internals
{
	internal sealed class NullBackend : IAnalyticsBackend, IDisposable
	{
		public void Identify(string segmentWriteKey, string userId, Dictionary<string, object> traits)
		{
		}

		public void Track(string userId, string p, Dictionary<string, object> dictionary)
		{
		}

		public void Dispose()
		{
		}

		public void Flush()
		{
		}
	}
}
