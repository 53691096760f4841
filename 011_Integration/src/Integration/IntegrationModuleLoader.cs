using Devart.SytaTor.Integration.Interfaces;
using Devart.SytaTor.Integration.Services.Commands;

namespace Devart.SytaTor.Integration
{
	static class IntegrationModuleLoader
	{
		public static IIntegrationModule Load(Log trace)
		{
			trace.TraceInformation("Loading the integration module");
			return new IntegrationModule(trace);
		}
	}
}
