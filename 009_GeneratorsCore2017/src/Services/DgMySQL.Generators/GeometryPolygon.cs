/*
 * Holds a polygon as a list of LinearRing objects and converts it to and from well-known text and
 * binary form. ParseText walks the text ring by ring, handing each parenthesised body to
 * LinearRing.Parse. ReadPolygon reads a ring count after the binary header, then parses that many
 * rings from the shared byte offset. ToBinary and ContentToString leave ring encoding to
 * GeometryParser helpers. The list passed to the constructor is stored as given, not copied.
 */
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryParsing;

namespace GeometryPolygons
{
    internal class GeometryPolygon : IGeometryObject
    {
        private System.Collections.Generic.List<LinearRing> rings;

        public GeometryPolygon(System.Collections.Generic.List<LinearRing> rings)
        {
            this.rings = rings;
        }

        public static GeometryPolygon ParseText(string str, ref int index)
        {
            if (index >= str.Length || !GeometryParser.PolygonTag.Equals(str.Substring(index, GeometryParser.PolygonTag.Length)))
                throw new System.ArgumentException("Invalid geometry polygon format");

            index += GeometryParser.PolygonTag.Length;
            var geometryRings = new System.Collections.Generic.List<LinearRing>();
            // A missing outer '(' makes IndexOf return -1, which is rejected. After the increment,
            // index points just inside the outer parenthesis.
            index = str.IndexOf('(', index);
            if (index < 0)
                throw new System.ArgumentException("Invalid geometry polygon format");

            index++;
            while (str.Length > index)
            {
                string stringLinearRing = GeometryParser.ReadParenthesizedBody(str, ref index);
                geometryRings.Add(LinearRing.Parse(stringLinearRing));
                index++;
                // For POLYGON((0 0,1 0,1 1,0 0),(...)), a comma comes before the next ')', so
                // scanning resumes at the '(' after the comma. The loop stops when no comma
                // remains or the outer ')' comes first.
                int posComa = str.IndexOf(',', index);
                index = str.IndexOf(')', index);
                if (posComa < 0 || posComa > index)
                    break;

                index = str.IndexOf('(', posComa);
            }

            // After the break, index already sits on that ')', so index stays on the outer closing
            // parenthesis.
            int posEnd = str.IndexOf(')', index);
            index = posEnd;
            return new GeometryPolygon(geometryRings);
        }

        public static GeometryPolygon FromBinary(byte[] data)
        {
            int startIndex = 0;
            return ReadPolygon(data, ref startIndex);
        }

        public static GeometryPolygon ReadPolygon(byte[] data, ref int startIndex)
        {
            GeometryParser.CheckWkbHeader(GeometryType.Polygon, data, ref startIndex, "Invalid geometry polygon WKB format");
            // The count gives the number of rings, and zero yields an empty polygon. Each
            // LinearRing.Parse advances startIndex, so rings are read back to back.
            int number = GeometryParser.ReadWkbCount(data, ref startIndex, "Invalid geometry polygon WKB format");

            var geometryRings = new System.Collections.Generic.List<LinearRing>();
            while (number-- > 0)
            {
                LinearRing ring = LinearRing.Parse(data, ref startIndex);
                geometryRings.Add(ring);
            }

            return new GeometryPolygon(geometryRings);
        }

        public byte[] ToBinary()
        {
            // The header matches GeometryPoint.ToBinary: byte 1, then the 4-byte polygon type
            // code. The ring data that AppendWkbGeometries appends follows.
            var result = new List<byte> { 1 };
            result.AddRange(System.BitConverter.GetBytes((int)GeometryType.Polygon));
            GeometryParser.AppendWkbGeometries(result, rings);
            return result.ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", GeometryParser.PolygonTag, ContentToString());
        }

        public string ContentToString()
        {
            return GeometryParser.JoinGeometryContents(rings);
        }
    }
}
