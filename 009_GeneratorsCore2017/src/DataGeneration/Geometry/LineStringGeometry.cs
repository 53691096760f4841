using System;
using System.Collections.Generic;
using System.Linq;
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryModels;

namespace DataGeneration.Geometry
{
    internal class LineStringGeometry : LinearRingGeometry
    {
        public LineStringGeometry(List<CoordinatePoint> points)
            : base(points)
        {
        }

        public LineStringGeometry(LinearRingGeometry ring)
            : base(ring)
        {
        }

        public static LineStringGeometry ParseText(string str, ref int index)
        {
            return new LineStringGeometry(GeometryCodec.ParsePrefixedPoints(GeometryCodec.LineStringTypeName, str, ref index).Select(p => new CoordinatePoint(p.Item1, p.Item2)).ToList());
        }

        public static LineStringGeometry ParseWkt(string str, ref int index)
        {
            return ParseText(str, ref index);
        }

        public static LineStringGeometry ParseWkb(byte[] data, ref int startIndex)
        {
            return ReadLineString(data, ref startIndex);
        }

        public static LineStringGeometry FromBinary(byte[] data)
        {
            int startIndex = 0;
            return ReadLineString(data, ref startIndex);
        }

        public static LineStringGeometry ReadLineString(byte[] data, ref int startIndex)
        {
            GeometryCodec.ValidateGeometryHeader(GeometryType.LineString, data, ref startIndex, "Invalid geometry lineString WKB format");
            return new LineStringGeometry(ReadPoints(data, ref startIndex));
        }

        public override byte[] ToBinary()
        {
            var result = new List<byte> { 1 };
            result.AddRange(BitConverter.GetBytes((int)GeometryType.LineString));
            result.AddRange(base.ToBinary());
            return result.ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", GeometryCodec.LineStringTypeName, ContentToString());
        }
    }
}
