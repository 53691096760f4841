/*
 * Builds MySQL multipolygon values in the same layout as the multipoint generator: header byte 1,
 * the type integer 6 and a polygon count. These are followed by that many complete polygon values
 * produced by an inner MySqlPolygonGenerator. The inner generator gets this generator's coordinate
 * bounds, vertex limits, distribution and seed. Unique mode keeps a string form of each polygon
 * count plus its polygon bytes and retries any repeat.
 */
using System.Collections.Generic;
using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql.Views;
using DataGeneration.Support;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgInfo(Name = "GeneratorNameMultiPolygon", IsBaseGenerator = true, Description = "GeneratorDescriptionMultiPolygon", ResourceSource = typeof(MySqlDataGeneratorSR))]
  [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
  [DgOptionsType(typeof(MySqlMultiPolygonGeneratorOptions))]
  [DgPreviewFormatter(typeof(ColumnBytesPreviewFormatter))]
  [DgOptionView(typeof(MySqlMultiPolygonGeneratorView), ViewModelType = typeof(MultiPolygonOptionsViewModel))]
  [DgGeneratedType("multipolygon")]
  public class MySqlMultiPolygonGenerator : DataGenerator<byte[]>
  {
    private readonly MySqlMultiPolygonGeneratorOptions _multiPolygonOptions;
    private readonly MySqlPolygonGenerator _polygonGenerator;
    /// <summary>
    /// Allocated only in unique mode. The stored keys leave out the header, which is identical for
    /// every row.
    /// </summary>
    private readonly HashSet<string> _valuesHashSet;

    public MySqlMultiPolygonGenerator(IGeneratorOptions options)
      : base(options)
    {
      _multiPolygonOptions = (MySqlMultiPolygonGeneratorOptions)options;

      // The inner row count is this generator's row count times MaxVertexCount; for example, 1000
      // rows with up to 8 vertices gives 8000.
      var polygonOptions = new MySqlPolygonGeneratorOptions
      {
        MinX = _multiPolygonOptions.MinX,
        MaxX = _multiPolygonOptions.MaxX,
        MinY = _multiPolygonOptions.MinY,
        MaxY = _multiPolygonOptions.MaxY,
        MinVertexCount = _multiPolygonOptions.MinVertexCount,
        MaxVertexCount = _multiPolygonOptions.MaxVertexCount,
        ValueDistributionMode = _multiPolygonOptions.ValueDistributionMode,
        SeedValue = _multiPolygonOptions.SeedValue,
        RowsCountToGenerate = _multiPolygonOptions.RowsCountToGenerate * _multiPolygonOptions.MaxVertexCount
      };

      _polygonGenerator = new MySqlPolygonGenerator(polygonOptions);

      if (IsUniqueMode)
        _valuesHashSet = new HashSet<string>();
    }

    protected override byte[] GenerateNextRandom(IDgContext context)
    {
      var bytes = new List<byte> {1};
      bytes.AddRange(BitConverter.GetBytes(6));

      if (IsUniqueMode)
      {
        var counter = 0;
        List<byte> currentBytes;
        while (true)
        {
          currentBytes = new List<byte>();

          int polygonCount = Random.Next(_multiPolygonOptions.MinPolygonCount, _multiPolygonOptions.MaxPolygonCount);
          currentBytes.AddRange(BitConverter.GetBytes(polygonCount));

          for (var i = 0; i < polygonCount; i++)
            currentBytes.AddRange((byte[])_polygonGenerator.Generate(context));

          // Encoding.Default turns the candidate bytes into a string for the set, so an equal byte
          // sequence is caught as a repeat; 12 repeats in a row reach ThrowCollisionException.
          if (_valuesHashSet.Add(Encoding.Default.GetString(currentBytes.ToArray()))) break;
          if (counter++ > 10) ThrowCollisionException();
        }

        bytes.AddRange(currentBytes.ToArray());
      }
      else
      {
        // Each appended polygon, as built by MySqlPolygonGenerator, carries its own 9-byte header.
        // Two polygons with 4-vertex rings of 93 bytes each therefore make a value of 9 + 186 =
        // 195 bytes.
        int polygonCount = Random.Next(_multiPolygonOptions.MinPolygonCount, _multiPolygonOptions.MaxPolygonCount);
        bytes.AddRange(BitConverter.GetBytes(polygonCount));

        for (var i = 0; i < polygonCount; i++)
          bytes.AddRange((byte[])_polygonGenerator.Generate(context));
      }
      return bytes.ToArray();
    }
  }
}
