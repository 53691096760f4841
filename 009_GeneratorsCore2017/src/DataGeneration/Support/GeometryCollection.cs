using System;
using System.Collections.Generic;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql;

namespace DataGeneration.Support
{
    internal class GeometryCollection : IGeometryObject
    {
        private readonly List<IGeometryObject> geometries;

        public GeometryCollection(List<IGeometryObject> geometries)
        {
            this.geometries = geometries;
        }

        public static GeometryCollection FromBinary(byte[] data)
        {
            int startIndex = 0;
            GeometryCodec.ValidateGeometryHeader(GeometryType.GeometryCollection, data, ref startIndex, "Invalid geometry collection WKB format");
            int number = GeometryCodec.ReadNonNegativeInt32(data, ref startIndex, "Invalid geometry collection WKB format");

            var result = new List<IGeometryObject>();
            while (number-- > 0)
                result.Add(GeometryCodec.ReadWkbGeometry(data, ref startIndex));
            return new GeometryCollection(result);
        }

        public byte[] ToBinary()
        {
            var result = new List<byte> { 1 };
            result.AddRange(BitConverter.GetBytes((int)GeometryType.GeometryCollection));
            GeometryCodec.WriteBinaryList(result, geometries);
            return result.ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", GeometryCodec.GeometryCollectionTypeName, ContentToString());
        }

        public string ContentToString()
        {
            var sb = new StringBuilder();
            foreach (var geometry in geometries)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(geometry);
            }
            return sb.ToString();
        }
    }
}
