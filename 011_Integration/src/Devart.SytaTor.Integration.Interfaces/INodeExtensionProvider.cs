using System.Runtime.InteropServices;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("2FFC0D4B-CA75-551F-BA57-47BB5E02C208")]
	public interface INodeExtensionProvider
	{
		INodeExtension CreateNodeExtension();
	}
}
