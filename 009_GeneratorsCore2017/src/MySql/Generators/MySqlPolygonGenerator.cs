/*
 * Builds MySQL polygon values with a single linear ring. A 9-byte header (byte-order flag, type
 * integer, ring count) is followed by a four-byte point count and each point as two eight-byte
 * doubles. GeneratePolygon draws the vertex count and packs the ring. GenerateVertexes picks
 * coordinates and orders them around a pivot, and the ring closes on its first point. Unique mode
 * keys a set on the ring bytes and retries repeats.
 */
using System.Collections.Generic;
using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.MySql;
using System.Linq;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql.Views;
using DataGeneration.Support;
using PolygonGeneration;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgInfo(Name = "GeneratorNamePolygon", IsBaseGenerator = true, Description = "GeneratorDescriptionPolygon", ResourceSource = typeof(MySqlDataGeneratorSR))]
  [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
  [DgOptionsType(typeof(MySqlPolygonGeneratorOptions))]
  [DgPreviewFormatter(typeof(ByteArrayPreviewFormatter))]
  [DgOptionView(typeof(MySqlPolygonGeneratorView), ViewModelType = typeof(PolygonGeneratorOptionsAdapter))]
  [DgGeneratedType("polygon")]
  public class MySqlPolygonGenerator : DataGenerator<byte[]>
  {
    private readonly MySqlPolygonGeneratorOptions _polygonOptions;
    private readonly HashSet<string> _valuesHashSet;

    public MySqlPolygonGenerator(IGeneratorOptions options)
      : base(options)
    {
      _polygonOptions = (MySqlPolygonGeneratorOptions)options;

      if (IsUniqueMode)
        _valuesHashSet = new HashSet<string>();
    }

    protected override byte[] GenerateNextRandom(IDgContext context)
    {
      var bytes = new List<byte> { 1 };//1-byte order int (WKB_BYTE) 
      bytes.AddRange(BitConverter.GetBytes(3));//geometry type uint32
      bytes.AddRange(BitConverter.GetBytes(1));//linear ring count

      if (IsUniqueMode)
      {
        var counter = 0;
        byte[] polygonBytes;
        while (true)
        {
          polygonBytes = GeneratePolygon();
          if (_valuesHashSet.Add(Encoding.Default.GetString(polygonBytes)))
            break;
          if (counter++ > 10) ThrowCollisionException();
        }
        bytes.AddRange(polygonBytes);
      }
      else
        bytes.AddRange(GeneratePolygon());

      return bytes.ToArray();
    }

    private byte[] GeneratePolygon()
    {
      var bytes = new List<byte>();
      int vertexCount = Random.Next(_polygonOptions.MinVertexCount, _polygonOptions.MaxVertexCount);

      var vertexes = GenerateVertexes(vertexCount);
      // The count written is vertexes.Length, which is one more than vertexCount because the ring
      // repeats its first vertex at the end; 4 drawn vertices give a count of 5 and 80 coordinate
      // bytes.
      bytes.AddRange(BitConverter.GetBytes(vertexes.Length));

      foreach (var vertex in vertexes)
      {
        bytes.AddRange(BitConverter.GetBytes(vertex.Item1));
        bytes.AddRange(BitConverter.GetBytes(vertex.Item2));
      }
      return bytes.ToArray();
    }

    private Tuple<double, double>[] GenerateVertexes(int vertexCount)
    {
      // With a vertexCount of 0 the list stays empty, and the later First call throws
      // InvalidOperationException.
      var vertexList = new List<Tuple<double, double>>(vertexCount);

      //Generate a set of vertexes
      for (var i = 0; i < vertexCount; i++)
      {
        var intX = Random.Next(_polygonOptions.MinX, _polygonOptions.MaxX);
        var doubleX = (double)GenerateDouble(intX, _polygonOptions.MaxX, _polygonOptions.MinX);

        var intY = Random.Next(_polygonOptions.MinY, _polygonOptions.MaxY);
        var doubleY = (double)GenerateDouble(intY, _polygonOptions.MaxY, _polygonOptions.MinY);

        vertexList.Add(new Tuple<double, double>(doubleX, doubleY));
      }

      //Sort vertexes by their polar angle counter-clockwise

      var lowestVertex = vertexList.Where(p => p.Item1 == vertexList.Min(min => min.Item1)).First();
      // The pivot is the first vertex with the smallest X. IndexOf returns that same entry,
      // because any equal tuple would share its X and no earlier entry has that X.
      var lowestVertexIndex = vertexList.IndexOf(lowestVertex);

      // Every other vertex has an X at least as large as the pivot's, so Atan2 gives an angle
      // between −π/2 and π/2, and sorting sweeps the vertices counter-clockwise. For example, with
      // pivot (1,5), the points (4,2) at −0.785 and (3,9) at 1.107 come in that order. Equal
      // angles keep their drawn order.
      var result = new List<Tuple<double, double>>(vertexList
        .Select((pair, index) => new KeyValuePair<double, Tuple<double, double>>(Math.Atan2(vertexList[index].Item2 - vertexList[lowestVertexIndex].Item2, vertexList[index].Item1 - vertexList[lowestVertexIndex].Item1), vertexList[index]))
        .Where((pair, index) => index != lowestVertexIndex)
        .OrderBy(pair => pair.Key)
        .Select(pair => pair.Value));

      //insert first vertex 
      result.Insert(0, lowestVertex);

      //insert first vertex as last vertex
      result.Add(lowestVertex);

      return result.ToArray();
    }

    /// <summary>
    /// Follows the same rule as in MySqlPointGenerator: equal bounds return the whole value, and a
    /// value at max drops to max − 1. A draw from 0 to 999 divided by 1000 becomes the fraction, so
    /// 3 with a draw of 250 gives 3.25.
    /// </summary>
    private decimal GenerateDouble(short intValue, short max, short min)
    {
      if (min == max)
        return intValue;

      if (intValue >= max)
        intValue = (short)(max - 1);

      var doubleValue = Random.Next(0d, 999d) / 1000.0;

      return intValue + (decimal)doubleValue;
    }
  }
}
