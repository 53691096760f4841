/*
 * Sends usage and error events for one user to an analytics backend that Load picks once, so Load
 * must run before any Track or Flush call. Each event goes through Call, which merges the caller's
 * property objects with a per-instance alias id into one dictionary.
 */
using System;
using System.Collections.Generic;
using Devart.AnalyticsCore.Internals;

namespace Devart.AnalyticsCore
{
	public sealed class AnalyticsService : IDisposable
	{
		private readonly string _userName;
		private readonly string _aliasId;
		private IAnalyticsBackend _analyticsClient;
		private bool _loaded;

		public AnalyticsService()
		{
			_userName = RuntimeInfo.GetUserSid();
			// A new value for each service instance, so every event from one instance carries the
			// same alias.
			_aliasId = Guid.NewGuid().ToString();
		}

		public void Dispose()
		{
			_analyticsClient?.Dispose();
		}

		public bool AnalyticEnabled => _analyticsClient != null && _analyticsClient is SegmentBackend;

		/// <summary>
		/// Only the first call counts; later calls return at once, even with different arguments. A
		/// null or empty key falls back to RuntimeInfo.GetWriteKey.
		/// </summary>
		public void Load(bool analyticEnabled, string segmentWriteKey = null)
		{
			if (_loaded)
				return;

			_loaded = true;
			_analyticsClient = analyticEnabled ? (IAnalyticsBackend)new SegmentBackend() :  new NullBackend();
			_analyticsClient.Identify(string.IsNullOrEmpty(segmentWriteKey) ? RuntimeInfo.GetWriteKey() : segmentWriteKey,
				RuntimeInfo.GetUserSid(), new Dictionary<string, object>());
		}

		public void TrackLaunch(IEnumerable<IAnalyticsStartupDataSource> dataSources)
		{
			var collector = new PropertyBuilder();
			foreach (var dataSource in dataSources)
				collector.AddProperties(dataSource.GetData());
			Call("Application.Launch", collector);
		}

		public void TrackClose()
		{
			Track("Application.Close");
			// After this the backend is disposed but stays referenced, so this should be the last
			// call.
			Dispose();
		}

		public void Track(string eventName, object properties = null)
		{
			Call(eventName, new PropertyBuilder().AddProperties(properties));
		}

		public void Track(Exception exception, object parameters = null)
		{
			Call("ErrorReport", new PropertyBuilder().AddProperties(new { exception = ExceptionSerializer.Serialize2(exception) })
				.AddProperties(parameters));
			// Flushes at once so the error report is sent without waiting for a later flush.
			Flush();
		}

		public void TrackFeature(string feature)
		{
			Track("Feature", new { feature });
		}

		public void Flush()
		{
			_analyticsClient.Flush();
		}

		private void Call(string p, PropertyBuilder collector)
		{
			collector.AddProperties(new { aliasId = _aliasId });
			_analyticsClient.Track(_userName, p, collector.ToDictionary());
		}
	}
}
