using System;
using System.Collections.Generic;
using GeometryModels;

namespace GeometryParsing
{
    internal class LinearRing : LinearRingGeometry
    {
        public LinearRing(LinearRingGeometry ring)
            : base(ring)
        {
        }

        public static LinearRing Parse(string text)
        {
            return new LinearRing(FromText(text));
        }

        public static LinearRing Parse(byte[] data, ref int offset)
        {
            return new LinearRing(ReadWkb(data, ref offset));
        }

        public static List<LinearRing> ParseRings(string str, ref int index)
        {
            index = str.IndexOf('(', index);
            if (index < 0)
                throw new ArgumentException("Invalid geometry format");

            var rings = new List<LinearRing>();
            index++;
            while (str.Length > index)
            {
                rings.Add(Parse(GeometryParser.ReadParenthesizedBody(str, ref index)));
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
            return rings;
        }
    }
}
