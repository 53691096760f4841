namespace Devart.Shell.Common.Utils
{
	public class UtmMarkerParameters
	{
		public UtmMarkerParameters(string sourceType)
		{
			SourceType = sourceType;
		}

		public string SourceType { get; private set; }
	}
}
