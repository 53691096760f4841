/*
 * Builds MySQL multipoint values as WKB-style byte arrays. Each value has a byte-order byte, a
 * four-byte type code and a four-byte point count, followed by that many complete point values
 * from an inner MySqlPointGenerator. The constructor derives the inner generator's options from
 * this generator's bounds, distribution and seed. In unique mode, each candidate body is turned
 * into a string and recorded in a set, and a body already seen is generated again.
 */
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.MySql;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using System;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql.Views;
using DataGeneration.Support;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgInfo(Name = "GeneratorNameMultiPoint", IsBaseGenerator = true, Description = "GeneratorDescriptionMultiPoint", ResourceSource = typeof(MySqlDataGeneratorSR))]
  [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
  [DgOptionsType(typeof(MySqlMultiPointGeneratorOptions))]
  [DgPreviewFormatter(typeof(ReadableBytesPreviewFormatter))]
  [DgOptionView(typeof(MySqlMultiPointGeneratorView), ViewModelType = typeof(MultiPointOptionsViewModel))]
  [DgGeneratedType("multipoint")]
  public class MySqlMultiPointGenerator : DataGenerator<byte[]>
  {
    private readonly MySqlMultiPointGeneratorOptions _multiPointOptions;
    private readonly MySqlPointGenerator _pointGenerator;
    /// <summary>
    /// Created only when IsUniqueMode is true at construction and used only in the unique branch;
    /// it grows by one string per generated row.
    /// </summary>
    private readonly HashSet<string> _valuesHashSet;

    public MySqlMultiPointGenerator(IGeneratorOptions options)
    : base(options)
    {

      _multiPointOptions = (MySqlMultiPointGeneratorOptions)options;

      // RowsCountToGenerate is scaled by MaxPointCount because one row can request up to that many
      // points; for 1000 rows and at most 5 points, the inner generator is given 5000.
      var pointOptions = new MySqlPointGeneratorOptions
      {
        MinX = _multiPointOptions.MinX,
        MaxX = _multiPointOptions.MaxX,
        MinY = _multiPointOptions.MinY,
        MaxY = _multiPointOptions.MaxY,
        ValueDistributionMode = _multiPointOptions.ValueDistributionMode,
        SeedValue = _multiPointOptions.SeedValue,
        RowsCountToGenerate = _multiPointOptions.RowsCountToGenerate * _multiPointOptions.MaxPointCount
      };

      _pointGenerator = new MySqlPointGenerator(pointOptions);

      if (IsUniqueMode)
        _valuesHashSet = new HashSet<string>();
    }

    protected override byte[] GenerateNextRandom(IDgContext context)
    {
      // BitConverter writes the type integer 4 in the machine's byte order. With 3 points of 21
      // bytes each, the whole value is 1 + 4 + 4 + 63 = 72 bytes.
      var bytes = new List<byte> {1};
      bytes.AddRange(BitConverter.GetBytes(4));
      if (IsUniqueMode)
      {
        var counter = 0;
        List<byte> currentBytes;
        while (true)
        {
          currentBytes = new List<byte>();

          int pointCount = Random.Next(_multiPointOptions.MinPointCount, _multiPointOptions.MaxPointCount);
          currentBytes.AddRange(BitConverter.GetBytes(pointCount));

          for (var i = 0; i < pointCount; i++)
            currentBytes.AddRange((byte[])_pointGenerator.Generate(context));

          if (_valuesHashSet.Add(Encoding.Default.GetString(currentBytes.ToArray()))) break;
          // The counter is compared before it is incremented, so 12 duplicate candidates in a row
          // reach ThrowCollisionException, while a new candidate ends the loop at once.
          if (counter++ > 10) ThrowCollisionException();
        }

        bytes.AddRange(currentBytes.ToArray());
      }
      else
      {
        int pointCount = Random.Next(_multiPointOptions.MinPointCount, _multiPointOptions.MaxPointCount);
        bytes.AddRange(BitConverter.GetBytes(pointCount));

        for (var i = 0; i < pointCount; i++)
          bytes.AddRange((byte[])_pointGenerator.Generate(context));
      }
      return bytes.ToArray();
    }
  }
}
