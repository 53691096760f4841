using System;
using System.Collections.Generic;
using System.Text;
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryPoints;

namespace DataGeneration.Geometry
{
    internal class MultiPointGeometry : IGeometryObject
    {
        private readonly List<GeometryPoint> points;

        public MultiPointGeometry(List<GeometryPoint> points)
        {
            this.points = points;
        }

        public static MultiPointGeometry ParseText(string str, ref int index)
        {
            var result = new List<GeometryPoint>();
            foreach (var pair in GeometryCodec.ParsePrefixedPoints(GeometryCodec.MultiPointTypeName, str, ref index))
                result.Add(new GeometryPoint(pair.Item1, pair.Item2));
            return new MultiPointGeometry(result);
        }

        public static MultiPointGeometry ParseWkt(string str, ref int index)
        {
            return ParseText(str, ref index);
        }

        public static MultiPointGeometry ParseWkb(byte[] data, ref int startIndex)
        {
            return ReadMultiPoint(data, ref startIndex);
        }

        public static MultiPointGeometry FromBinary(byte[] data)
        {
            int startIndex = 0;
            return ReadMultiPoint(data, ref startIndex);
        }

        public static MultiPointGeometry ReadMultiPoint(byte[] data, ref int startIndex)
        {
            GeometryCodec.ValidateGeometryHeader(GeometryType.MultiPoint, data, ref startIndex, "Invalid geometry multiPoint WKB format");
            int number = GeometryCodec.ReadNonNegativeInt32(data, ref startIndex, "Invalid geometry multiPoint WKB format");

            var result = new List<GeometryPoint>();
            while (number-- > 0)
                result.Add(GeometryPoint.ReadPoint(data, ref startIndex));
            return new MultiPointGeometry(result);
        }

        public byte[] ToBinary()
        {
            var result = new List<byte> { 1 };
            result.AddRange(BitConverter.GetBytes((int)GeometryType.MultiPoint));
            GeometryCodec.WriteBinaryList(result, points);
            return result.ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", GeometryCodec.MultiPointTypeName, ContentToString());
        }

        public string ContentToString()
        {
            var sb = new StringBuilder();
            foreach (var point in points)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(point.ContentToString());
            }
            return sb.ToString();
        }
    }
}
