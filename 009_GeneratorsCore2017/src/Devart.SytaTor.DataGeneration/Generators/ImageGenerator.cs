using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(ImageGeneratorOptions))]
  public class ImageGenerator : DataGenerator<byte[]>
  {
    private readonly ImageGeneratorOptions imageOptions;

    public ImageGenerator(IGeneratorOptions options)
      : base(options)
    {
      imageOptions = (ImageGeneratorOptions)options;
    }

    protected override byte[] GenerateNextRandom(IDgContext context)
    {
      int width = Random.Next(Math.Max(1, imageOptions.MinWidth), Math.Max(Math.Max(1, imageOptions.MinWidth), imageOptions.MaxWidth));
      int height = Random.Next(Math.Max(1, imageOptions.MinHeight), Math.Max(Math.Max(1, imageOptions.MinHeight), imageOptions.MaxHeight));
      using (var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
      {
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
          graphics.SmoothingMode = SmoothingMode.AntiAlias;
          graphics.Clear(NextColor());
          int shapes = Random.Next(2, 8);
          for (int i = 0; i < shapes; i++)
          {
            var bounds = new Rectangle(Random.Next(-width / 4, width - 1), Random.Next(-height / 4, height - 1), Random.Next(1, width), Random.Next(1, height));
            using (var brush = new SolidBrush(NextColor()))
            {
              if (Random.Next(0, 1) == 0)
                graphics.FillEllipse(brush, bounds);
              else
                graphics.FillRectangle(brush, bounds);
            }
          }
        }
        using (var stream = new MemoryStream())
        {
          bitmap.Save(stream, ImageFormat.Png);
          return stream.ToArray();
        }
      }
    }

    private Color NextColor()
    {
      return Color.FromArgb(Random.Next(0, 255), Random.Next(0, 255), Random.Next(0, 255));
    }
  }
}
