namespace Devart.Shell
{
	public interface IFeaturesContainer
	{
		void AddFeature(string feature);
	}
}
