namespace Devart.SytaTor.Integration
{
	static class IntegrationUtil
	{
		public static Log CreateLog()
		{
			return new Log("Devart.SytaTor.Integration");
		}
	}
}
