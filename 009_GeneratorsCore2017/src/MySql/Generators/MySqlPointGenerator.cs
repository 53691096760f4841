/*
 * Produces one MySQL point as a 21-byte WKB-style array. Byte 0 is the byte-order flag 1 and bytes
 * 1–4 hold the type integer 1 (only byte 1 is set). X is an eight-byte double at offset 5 and Y at
 * offset 13. Coordinates come either from two lazily built unique sequences, one per axis, or from
 * a whole-number draw inside the short bounds plus a random fraction.
 */
using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.MySql;
using Devart.SytaTor.DataGeneration.Randomizers;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql.Views;
using DataGeneration.Support;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgInfo(Name = "GeneratorNamePoint", IsBaseGenerator = true, Description = "GeneratorDescriptionPoint", ResourceSource = typeof(MySqlDataGeneratorSR))]
  [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
  [DgOptionsType(typeof(MySqlPointGeneratorOptions))]
  [DgPreviewFormatter(typeof(BlobPreviewFormatter))]
  [DgOptionView(typeof(MySqlPointGeneratorView), ViewModelType = typeof(PointOptionsViewModel))]
  [DgGeneratedType("point")]
  public class MySqlPointGenerator : DataGenerator<byte[]>
  {
    /// <summary>
    /// X starts after 1 order byte and 4 type bytes. Its 8 bytes end at index 12, so Y starts at 13
    /// and fills the array through index 20.
    /// </summary>
    public const int XStartByteIndex = 5;
    public const int YStartByteIndex = 13;

    private readonly MySqlPointGeneratorOptions _pointOptions;
    /// <summary>
    /// Lazy defers building each UniqueRandom until the first unique draw, so non-unique generation
    /// never creates them.
    /// </summary>
    private readonly Lazy<UniqueRandom<double>> _uniqueDoublesByX;
    private readonly Lazy<UniqueRandom<double>> _uniqueDoublesByY;

    public MySqlPointGenerator(IGeneratorOptions options)
      : base(options)
    {
      _pointOptions = (MySqlPointGeneratorOptions) options;

      _uniqueDoublesByX = new Lazy<UniqueRandom<double>>(GetUniqueDoublesByX);
      _uniqueDoublesByY = new Lazy<UniqueRandom<double>>(GetUniqueDoublesByY);
    }

    protected override byte[] GenerateNextRandom(IDgContext context)
    {
      var wkbBytes = new byte[21];
      wkbBytes[0] = 1;
      wkbBytes[1] = 1;

      double doubleX, doubleY;

      if (_pointOptions.Unique)
      {
        // Each axis has its own UniqueRandom, and both must report CanGenerateNext; if either one
        // is exhausted, the call reaches ThrowCollisionException before any value is drawn.
        if (!_uniqueDoublesByX.Value.CanGenerateNext || !_uniqueDoublesByY.Value.CanGenerateNext)
        {
          ThrowCollisionException();
        }

        doubleX = _uniqueDoublesByX.Value.Next();
        doubleY = _uniqueDoublesByY.Value.Next();
      }
      else
      {
        var intX = Random.Next(_pointOptions.MinX, _pointOptions.MaxX);
        doubleX = (double)GenerateDouble(intX, _pointOptions.MaxX, _pointOptions.MinX);

        var intY = Random.Next(_pointOptions.MinY, _pointOptions.MaxY);
        doubleY = (double)GenerateDouble(intY, _pointOptions.MaxY, _pointOptions.MinY);
      }

      var bytesX = BitConverter.GetBytes(doubleX);
      Array.Copy(bytesX, 0, wkbBytes, XStartByteIndex , bytesX.Length);

      var bytesY = BitConverter.GetBytes(doubleY);
      Array.Copy(bytesY, 0, wkbBytes, YStartByteIndex, bytesY.Length);

      return wkbBytes;
    }

    private decimal GenerateDouble(short intValue, short max, short min)
    {
      // With equal bounds there is no room for a fraction, so the whole value is returned.
      // Otherwise a draw at max is pulled down to max − 1; with min 0 and max 10, a draw of 10
      // becomes 9, and a fraction draw of 437 gives 9.437.
      if (min == max)
        return intValue;

      if (intValue >= max)
        intValue = (short)(max - 1);

      double doubleValue = Random.Next(0d, 999d) / 1000.0;

      return intValue + (decimal)doubleValue;
    }

    private UniqueRandom<double> GetUniqueDoublesByX()
    {
      return new UniqueRandom<double>(Random,
        _pointOptions.MinX,
        _pointOptions.MaxX,
        3);
    }

    private UniqueRandom<double> GetUniqueDoublesByY()
    {
      return new UniqueRandom<double>(Random,
        _pointOptions.MinY,
        _pointOptions.MaxY,
        3);
    }
  }
}
