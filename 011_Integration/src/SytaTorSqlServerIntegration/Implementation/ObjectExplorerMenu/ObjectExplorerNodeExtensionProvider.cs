/*
 * A factory that returns a new ObjectExplorerNodeExtension on each call. The extension is a plain
 * property bag holding a connection string, image, tooltip, image id and path.
 */
using System.Collections.Generic;
using Devart.SytaTor.Integration.Interfaces;
using System.Windows.Forms;
namespace Devart.SytaTor.Integration
{
	class ObjectExplorerNodeExtensionProvider : INodeExtensionProvider
	{
		#region INodeExtensionProvider implementation

		public INodeExtension CreateNodeExtension()
		{
			return new ObjectExplorerNodeExtension();
		}

		#endregion
	}

	class ObjectExplorerNodeExtension : INodeExtension
	{
		#region Properties

		public string ConnectionString { get; set; }

		public System.Drawing.Image Image { get; set; }

		public string Tooltip { get; set; }

		public string ImageId { get; set; }

		public System.Collections.Generic.IEnumerable<IUrnPathHolder> Path { get; set; }

		#endregion
	}
}
