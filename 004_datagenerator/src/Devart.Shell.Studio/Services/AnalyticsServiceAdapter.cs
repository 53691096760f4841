using System;
using Devart.AnalyticsCore;

namespace Devart.Shell.Studio
{
	public class AnalyticsServiceAdapter : IAnalyticsService
	{
		private readonly bool enabled;
		private AnalyticsService service;

		public AnalyticsServiceAdapter(bool enabled)
		{
			this.enabled = enabled;
		}

		public void Load()
		{
			if (service == null)
			{
				service = new AnalyticsService();
				service.Load(enabled);
			}
		}

		public void Unload()
		{
			if (service != null)
			{
				service.TrackClose();
				service = null;
			}
		}

		public void Track(Exception exception, object parameters = null)
		{
			if (service != null)
			{
				service.Track(exception, parameters);
			}
		}
	}
}
