/*
 * Represents a two-coordinate point and converts it to and from well-known text and well-known
 * binary. ParseText reads the point tag and a parenthesised coordinate pair, moving the caller's
 * index forward. ReadPoint checks the binary header through GeometryParser, then reads two 8-byte
 * doubles with ReadCoordinates. ToBinary writes the byte-order byte 1, the type code and 16
 * coordinate bytes. ToString writes invariant-culture text. ReadCoordinates and GetCoordinateBytes
 * are public and work on a bare pair with no header.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryParsing;

namespace GeometryPoints
{
    internal class GeometryPoint : IGeometryObject
    {
        private double x;
        private double y;

        public GeometryPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X
        {
            get { return x; }
        }

        public double Y
        {
            get { return y; }
        }

        public static GeometryPoint ParseText(string str, ref int index)
        {
            // The tag must start exactly at index and match case. Substring throws if fewer
            // characters than the tag's length remain.
            if (index >= str.Length || !GeometryParser.PointTag.Equals(str.Substring(index, GeometryParser.PointTag.Length)))
                throw new System.ArgumentException("Invalid geometry point format");

            index += GeometryParser.PointTag.Length;
            int posStart = str.IndexOf('(', index);
            // If no ')' follows, posEnd is -1, which is below posStart, so the check rejects it.
            int posEnd = str.IndexOf(')', posStart);
            if (posStart >= posEnd)
                throw new System.ArgumentException("Invalid geometry point format");

            // index is left on the closing ')' rather than after it, so a caller must step past
            // it.
            index = posEnd;
            var data = GeometryParser.ParsePoint(str.Substring(posStart + 1, posEnd - posStart - 1));
            return new GeometryPoint(data.Item1, data.Item2);
        }

        public static GeometryPoint FromBinary(byte[] data)
        {
            int startIndex = 0;
            return ReadPoint(data, ref startIndex);
        }

        public static GeometryPoint ReadPoint(byte[] data, ref int startIndex)
        {
            GeometryParser.CheckWkbHeader(GeometryType.Point, data, ref startIndex, "Invalid geometry point WKB format");
            var point = ReadCoordinates(data, ref startIndex);

            return new GeometryPoint(point.Item1, point.Item2);
        }

        public static System.Tuple<double, double> ReadCoordinates(byte[] data, ref int startIndex)
        {
            // At least 16 bytes must remain from startIndex. startIndex ends after both values, so
            // the next read continues from there.
            if (data == null || data.Length - startIndex < 16)
                throw new System.ArgumentException("Invalid geometry point format");

            // BitConverter reads in the machine's byte order: X first, then Y.
            double firstVal = System.BitConverter.ToDouble(data, startIndex);
            startIndex += 8;
            double secondVal = System.BitConverter.ToDouble(data, startIndex);
            startIndex += 8;
            return new System.Tuple<double, double>(firstVal, secondVal);
        }

        public byte[] ToBinary()
        {
            // Layout is 1 byte-order byte, a 4-byte type code, 8 bytes of X and 8 bytes of Y, 21
            // bytes in total.
            var result = new List<byte> { 1 };
            result.AddRange(System.BitConverter.GetBytes((int)GeometryType.Point));
            result.AddRange(GetCoordinateBytes());

            return result.ToArray();
        }

        public byte[] GetCoordinateBytes()
        {
            byte[] result = new byte[16];

            byte[] xValue = System.BitConverter.GetBytes(x);
            System.Array.Copy(xValue, 0, result, 0, xValue.Length);

            byte[] yValue = System.BitConverter.GetBytes(y);
            System.Array.Copy(yValue, 0, result, 8, yValue.Length);

            return result;
        }

        public override string ToString()
        {
            string geometryCoordinates = ContentToString();
            return string.Format("{0}({1})", GeometryParser.PointTag, geometryCoordinates);
        }

        public string ContentToString()
        {
            // Invariant culture keeps '.' as the decimal separator, so the point (1.5, 2) prints
            // as "1.5 2" on any locale.
            return string.Format("{0} {1}", x.ToString(CultureInfo.InvariantCulture), y.ToString(CultureInfo.InvariantCulture));
        }
    }
}
