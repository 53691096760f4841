using System;
using System.Collections.Generic;
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryParsing;

namespace DataGeneration.Geometry
{
    internal class MultiLineStringGeometry : IGeometryObject
    {
        private readonly List<LineStringGeometry> lines;

        public MultiLineStringGeometry(List<LineStringGeometry> lines)
        {
            this.lines = lines;
        }

        public static MultiLineStringGeometry ParseText(string str, ref int index)
        {
            if (index >= str.Length || !GeometryCodec.MultiLineStringTypeName.Equals(str.Substring(index, Math.Min(GeometryCodec.MultiLineStringTypeName.Length, str.Length - index))))
                throw new ArgumentException("Invalid geometry multiLineString format");

            index += GeometryCodec.MultiLineStringTypeName.Length;
            var result = new List<LineStringGeometry>();
            foreach (var ring in LinearRing.ParseRings(str, ref index))
                result.Add(new LineStringGeometry(ring));
            return new MultiLineStringGeometry(result);
        }

        public static MultiLineStringGeometry ParseWkt(string str, ref int index)
        {
            return ParseText(str, ref index);
        }

        public static MultiLineStringGeometry ParseWkb(byte[] data, ref int startIndex)
        {
            return ReadMultiLineString(data, ref startIndex);
        }

        public static MultiLineStringGeometry FromBinary(byte[] data)
        {
            int startIndex = 0;
            return ReadMultiLineString(data, ref startIndex);
        }

        public static MultiLineStringGeometry ReadMultiLineString(byte[] data, ref int startIndex)
        {
            GeometryCodec.ValidateGeometryHeader(GeometryType.MultiLineString, data, ref startIndex, "Invalid geometry multiLineString WKB format");
            int number = GeometryCodec.ReadNonNegativeInt32(data, ref startIndex, "Invalid geometry multiLineString WKB format");

            var result = new List<LineStringGeometry>();
            while (number-- > 0)
                result.Add(LineStringGeometry.ReadLineString(data, ref startIndex));
            return new MultiLineStringGeometry(result);
        }

        public byte[] ToBinary()
        {
            var result = new List<byte> { 1 };
            result.AddRange(BitConverter.GetBytes((int)GeometryType.MultiLineString));
            GeometryCodec.WriteBinaryList(result, lines);
            return result.ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", GeometryCodec.MultiLineStringTypeName, ContentToString());
        }

        public string ContentToString()
        {
            return GeometryCodec.JoinContents(lines);
        }
    }
}
