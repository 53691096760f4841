using System.Drawing;
using System.IO;
using DevExpress.Utils.Svg;

namespace bq
{
	internal static class ImageResources
	{
		private const int IconSize = 16;

		public static string LogoFull
		{
			get
			{
				return "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"260\" Height=\"64\">"
					+ "<TextBlock Canvas.Left=\"72\" Canvas.Top=\"4\" Text=\"sytaTor Data Generator\" />"
					+ "<TextBlock Canvas.Left=\"72\" Canvas.Top=\"24\" Foreground=\"Red\" Text=\"{EDT}\" />"
					+ "<TextBlock Canvas.Left=\"72\" Canvas.Top=\"44\" Text=\"{VERSION}\" />"
					+ "</Canvas>";
			}
		}

		public static string Logo
		{
			get { return "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"48\" Height=\"48\" />"; }
		}

		public static Image About
		{
			get { return new Bitmap(480, 320); }
		}

		public static Icon Icon
		{
			get
			{
				using (MemoryStream stream = new MemoryStream(CreateBlankIcon()))
				{
					return new Icon(stream);
				}
			}
		}

		public static SvgImage SplashLogo
		{
			get { return new SvgImage(); }
		}

		private static byte[] CreateBlankIcon()
		{
			const int headerSize = 40;
			int pixelsSize = IconSize * IconSize * 4;
			int maskSize = IconSize * 4;
			using (MemoryStream stream = new MemoryStream())
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write((short)0);
				writer.Write((short)1);
				writer.Write((short)1);
				writer.Write((byte)IconSize);
				writer.Write((byte)IconSize);
				writer.Write((byte)0);
				writer.Write((byte)0);
				writer.Write((short)1);
				writer.Write((short)32);
				writer.Write(headerSize + pixelsSize + maskSize);
				writer.Write(22);
				writer.Write(headerSize);
				writer.Write(IconSize);
				writer.Write(IconSize * 2);
				writer.Write((short)1);
				writer.Write((short)32);
				writer.Write(0);
				writer.Write(pixelsSize + maskSize);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				writer.Write(new byte[pixelsSize]);
				writer.Write(new byte[maskSize]);
				writer.Flush();
				return stream.ToArray();
			}
		}
	}
}
