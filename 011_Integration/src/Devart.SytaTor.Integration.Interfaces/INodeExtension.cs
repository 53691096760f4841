using System.Collections.Generic;
using System.Drawing;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface INodeExtension
	{
		string ConnectionString { get; set; }

		Image Image { get; set; }

		string Tooltip { get; set; }

		string ImageId { get; set; }

		IEnumerable<IUrnPathHolder> Path { get; set; }
	}
}
