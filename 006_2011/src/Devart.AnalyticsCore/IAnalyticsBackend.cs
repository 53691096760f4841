/*
 * The contract for the Segment and no-op backends: Identify runs once, then Track and Flush.
 */
using System;
using System.Collections.Generic;

namespace Devart.AnalyticsCore.Internals
{
	interface IAnalyticsBackend : IDisposable
	{
		void Identify(string segmentWriteKey, string userName, Dictionary<string, object> dictionary);
		void Track(string userName, string p, Dictionary<string, object> dictionary);
		void Flush();
	}
}
