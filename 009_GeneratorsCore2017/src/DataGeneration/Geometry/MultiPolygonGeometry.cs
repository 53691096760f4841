using System;
using System.Collections.Generic;
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryParsing;
using GeometryPolygons;

namespace DataGeneration.Geometry
{
    internal class MultiPolygonGeometry : IGeometryObject
    {
        private readonly List<GeometryPolygon> polygons;

        public MultiPolygonGeometry(List<GeometryPolygon> polygons)
        {
            this.polygons = polygons;
        }

        public static MultiPolygonGeometry ParseText(string str, ref int index)
        {
            if (index >= str.Length || !GeometryCodec.MultiPolygonTypeName.Equals(str.Substring(index, Math.Min(GeometryCodec.MultiPolygonTypeName.Length, str.Length - index))))
                throw new ArgumentException("Invalid geometry multiPolygon format");

            index += GeometryCodec.MultiPolygonTypeName.Length;
            index = str.IndexOf('(', index);
            if (index < 0)
                throw new ArgumentException("Invalid geometry multiPolygon format");

            var result = new List<GeometryPolygon>();
            index++;
            while (str.Length > index)
            {
                result.Add(new GeometryPolygon(LinearRing.ParseRings(str, ref index)));
                index++;
                int posComma = str.IndexOf(',', index);
                int posEnd = str.IndexOf(')', index);
                if (posComma < 0 || posComma > posEnd)
                {
                    index = posEnd;
                    break;
                }
                index = posComma + 1;
            }
            return new MultiPolygonGeometry(result);
        }

        public static MultiPolygonGeometry ParseWkt(string str, ref int index)
        {
            return ParseText(str, ref index);
        }

        public static MultiPolygonGeometry ParseWkb(byte[] data, ref int startIndex)
        {
            return ReadMultiPolygon(data, ref startIndex);
        }

        public static MultiPolygonGeometry FromBinary(byte[] data)
        {
            int startIndex = 0;
            return ReadMultiPolygon(data, ref startIndex);
        }

        public static MultiPolygonGeometry ReadMultiPolygon(byte[] data, ref int startIndex)
        {
            GeometryCodec.ValidateGeometryHeader(GeometryType.MultiPolygon, data, ref startIndex, "Invalid geometry multiPolygon WKB format");
            int number = GeometryCodec.ReadNonNegativeInt32(data, ref startIndex, "Invalid geometry multiPolygon WKB format");

            var result = new List<GeometryPolygon>();
            while (number-- > 0)
                result.Add(GeometryPolygon.ReadPolygon(data, ref startIndex));
            return new MultiPolygonGeometry(result);
        }

        public byte[] ToBinary()
        {
            var result = new List<byte> { 1 };
            result.AddRange(BitConverter.GetBytes((int)GeometryType.MultiPolygon));
            GeometryCodec.WriteBinaryList(result, polygons);
            return result.ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", GeometryCodec.MultiPolygonTypeName, ContentToString());
        }

        public string ContentToString()
        {
            return GeometryCodec.JoinContents(polygons);
        }
    }
}
