/*
 * Forwards identify, track and flush calls to a Segment client.
 */
using System;
using System.Collections.Generic;
using Segment;

namespace Devart.AnalyticsCore.Internals
{
	internal sealed class SegmentBackend : IAnalyticsBackend, IDisposable
	{
		private Client _client;
		
		public void Identify(string segmentWriteKey, string userId, Dictionary<string, object> traits)
		{
			// The client exists only after Identify, so Identify must run before Track, Flush or
			// Dispose.
			_client = new Client(segmentWriteKey);
			_client.Identify(userId, traits);
		}

		public void Track(string userId, string p, Dictionary<string, object> dictionary)
		{
			_client.Track(userId, p, dictionary);
		}

		public void Flush()
		{
			_client.Flush();
		}

		public void Dispose()
		{
			// Sends queued events before releasing the client.
			_client.Flush();
			_client.Dispose();
		}
	}
}
