using System;
using System.Drawing;

namespace Devart.Shell
{
	public interface IProductInfo
	{
		BuildType BuildType { get; }

		Icon Icon { get; }

		Version Version { get; }

		string GetString(ProductInfoString stringId);

		Image GetImage(ProductImage image);

		Image GetImage(ProductImage image, double scaleX, double scaleY);
	}
}
