namespace Devart.SytaTor.Integration.Interfaces
{
	public interface INodeExtensionProvider
	{
		INodeExtension CreateNodeExtension();
	}
}
