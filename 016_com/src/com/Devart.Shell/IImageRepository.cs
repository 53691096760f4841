using System.Drawing;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("CD2AE237-02CA-431F-A394-D0D18B16920E")]
	public interface IImageRepository
	{
		object ImageList { get; }

		Size ImageSize { get; }

		IImageCollection Images { get; }

		Image GetImage(int imageId);

		Image GetImage(int imageId, SkinColors backgroundColor);

		Image GetImage(int imageId, int overlayImageId);

		Image GetImage(int imageId, int overlayImageId, SkinColors backgroundColor);

		Image GetImage(int imageId, int width, int height);

		Image GetImage(int imageId, int width, int height, SkinColors backgroundColor);

		Image GetImage(int imageId, int width, int height, SkinColors backgroundColor, bool scaleSize);

		int GetImageIndex(int imageId);

		int GetImageIndex(int imageId, SkinColors backgroundColor);

		int GetImageIndex(int imageId, int overlayImageId);

		int GetImageIndex(int imageId, int overlayImageId, SkinColors backgroundColor);

		string GetXaml(int imageId, bool adjustColors = true);

		string GetXaml(int imageId, SkinColors backgroundColor);
	}
}
