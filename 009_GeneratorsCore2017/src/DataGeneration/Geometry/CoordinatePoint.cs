using System;
using System.Collections.Generic;
using System.Globalization;
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.MySql;

namespace DataGeneration.Geometry
{
    internal class CoordinatePoint : Tuple<double, double>, IGeometryObject
    {
        public CoordinatePoint(double x, double y)
            : base(x, y)
        {
        }

        public static CoordinatePoint ParseWkt(string value, ref int currentIndex)
        {
            var pair = GeometryCodec.ParsePrefixedPoints(GeometryCodec.PointTypeName, value, ref currentIndex)[0];
            return new CoordinatePoint(pair.Item1, pair.Item2);
        }

        public static CoordinatePoint ParseWkb(byte[] data, ref int offset)
        {
            if (data == null || data.Length - offset < 16)
                throw new ArgumentException("Invalid geometry point WKB format");
            var point = new CoordinatePoint(BitConverter.ToDouble(data, offset), BitConverter.ToDouble(data, offset + 8));
            offset += 16;
            return point;
        }

        public byte[] ToBinary()
        {
            var result = new List<byte>(BitConverter.GetBytes(Item1));
            result.AddRange(BitConverter.GetBytes(Item2));
            return result.ToArray();
        }

        public string ContentToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Item1, Item2);
        }

        public override string ToString()
        {
            return ContentToString();
        }
    }
}
