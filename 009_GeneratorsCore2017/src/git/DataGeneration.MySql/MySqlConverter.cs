/*
 * Shared helpers for reading and writing geometry in well-known text (WKT) and well-known binary
 * (WKB) form. Text parsing looks up the type name in front of the first '(' in a static table of
 * per-type ParseText readers. Binary reading peeks at the 4-byte type code after the leading byte
 * and passes the offset, not yet moved, to a per-type reader. Both paths carry a position through
 * ref parameters, so callers go on from where the last read stopped. The other helpers check
 * headers, read counts, parse "x y" coordinate lists and write collections either as a count
 * followed by item bytes or as parenthesized text groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql;
using System.Globalization;
using DataGeneration.Geometry;
using GeometryPoints;
using GeometryPolygons;

namespace DataGeneration.Support {
    internal class GeometryCodec {
        #region static methods

        public static readonly string PointTypeName = "POINT";
        public static readonly string MultiPointTypeName = "MULTIPOINT";
        public static readonly string LineStringTypeName = "LINESTRING";
        public static readonly string MultiLineStringTypeName = "MULTILINESTRING";
        public static readonly string PolygonTypeName = "POLYGON";
        public static readonly string MultiPolygonTypeName = "MULTIPOLYGON";
        public static readonly string GeometryCollectionTypeName = "GEOMETRYCOLLECTION";
        /// <summary>
        /// This is a second spelling of the collection keyword. Neither collection keyword has a
        /// reader in the table below, so WKT parsing returns null for both.
        /// </summary>
        public static readonly string GeometryCollectionAliasName = "GEOMCOLLECTION";

        private delegate IGeometryObject GeometryReaderDelegate(string value, ref int currentIndex);
        private static Dictionary<string, GeometryReaderDelegate> readers;

        static GeometryCodec() {
            readers = new Dictionary<string, GeometryReaderDelegate>();
            readers.Add(PointTypeName, delegate (string value, ref int currentIndex) {
                return GeometryPoint.ParseText(value, ref currentIndex);
            });
            readers.Add(MultiPointTypeName, delegate (string value, ref int currentIndex) {
                return MultiPointGeometry.ParseText(value, ref currentIndex);
            });
            readers.Add(PolygonTypeName, delegate (string value, ref int currentIndex) {
                return GeometryPolygon.ParseText(value, ref currentIndex);
            });
            readers.Add(MultiPolygonTypeName, delegate (string value, ref int currentIndex) {
                return MultiPolygonGeometry.ParseText(value, ref currentIndex);
            });
            readers.Add(LineStringTypeName, delegate (string value, ref int currentIndex) {
                return LineStringGeometry.ParseText(value, ref currentIndex);
            });
            readers.Add(MultiLineStringTypeName, delegate (string value, ref int currentIndex) {
                return MultiLineStringGeometry.ParseText(value, ref currentIndex);
            });
        }

        #region wkb utils

        /// <summary>
        /// Needs at least 9 bytes from offset but uses only 5. The leading byte-order byte is
        /// skipped without being read, and the type code is read by BitConverter in the machine's
        /// byte order. On success offset moves by 5, for example from 0 to 5. On a type mismatch it
        /// has already moved by 1 when the exception is thrown.
        /// </summary>
        public static void ValidateGeometryHeader(GeometryType type, byte[] data, ref int offset, string errorMessage) {
            if (data == null || data.Length - offset < 9) {
                throw new ArgumentException(errorMessage);
            }

            offset += 1;
            var actualType = BitConverter.ToInt32(data, offset);   // geometry type
            if (actualType != (int)type) {
                throw new ArgumentException(errorMessage);
            }
            offset += 4;
        }

        /// <summary>
        /// Reads the type code at the fixed position 1, so the buffer must start with a geometry
        /// header. Buffers under 9 bytes, and codes not defined in GeometryType, give false and a
        /// null type.
        /// </summary>
        public static bool TryReadGeometryType(byte[] data, out GeometryType? type) {
            if (data == null || data.Length < 9) {
                type = null;
                return false;
            }

            var typeCode = BitConverter.ToInt32(data, 1);   // geometry type

            if (Enum.IsDefined(typeof(GeometryType), typeCode)) {
                type = (GeometryType)typeCode;
                return true;
            }
            type = null;
            return false;
        }

        #endregion

        /// <summary>
        /// A negative value throws and leaves offset where it was; otherwise offset moves by 4.
        /// Bounds checking is left to BitConverter.
        /// </summary>
        public static int ReadNonNegativeInt32(byte[] data, ref int offset, string errorMessage) {
            var value = BitConverter.ToInt32(data, offset);

            if (value < 0) {
                throw new ArgumentException(errorMessage);
            }

            offset += 4;
            return value;
        }

        /// <summary>
        /// Writes the count as a 4-byte int, then each item's ToBinary bytes in order. Count() and
        /// foreach each walk the sequence, so it must give the same items both times.
        /// </summary>
        public static void WriteBinaryList<TGeometry>(List<byte> buffer, IEnumerable<TGeometry> items) where TGeometry: IGeometryObject {
            int count = items.Count();
            buffer.AddRange(BitConverter.GetBytes(count));
            foreach (var item in items) {
                buffer.AddRange(item.ToBinary());
            }
        }

        /// <summary>
        /// For example, contents "0 0,1 1" and "2 2" give "(0 0,1 1),(2 2)". An empty sequence
        /// gives an empty string.
        /// </summary>
        public static string JoinContents<TGeometry>(IEnumerable<TGeometry> items) where TGeometry: IGeometryObject {
            var builder = new StringBuilder();
            var index = 0;
            foreach (var item in items) {
                if (index++ > 0) {
                    builder.Append(",");
                }
                builder.AppendFormat("({0})", item.ContentToString());
            }
            return builder.ToString();
        }

        /// <summary>
        /// After Trim, the two numbers must be split by exactly one space. For example, " 1.5 -2 "
        /// gives (1.5, -2), while a double space or a third value throws. The invariant culture
        /// makes '.' the decimal separator.
        /// </summary>
        public static Tuple<double, double> ParsePoint(string text) {
            var parts = text.Trim().Split(' ');
            if (parts.Length != 2) {
                throw new ArgumentException("Invalid geometry point format");
            }
            var x = Double.Parse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture);
            var y = Double.Parse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture);
            return new Tuple<double, double>(x, y);
        }

        /// <summary>
        /// "0 0, 1 1" gives two points, because ParsePoint trims the space after the comma. A
        /// single point throws.
        /// </summary>
        public static List<Tuple<double, double>> ParsePointList(string text) {
            var pointTexts = text.Split(',');
            if (pointTexts.Length < 2) {
                throw new ArgumentException("Invalid geometry points format");
            }
            var points = new List<Tuple<double, double>>();

            foreach (var pointText in pointTexts) {
                points.Add(ParsePoint(pointText));
            }
            return points;
        }

        /// <summary>
        /// The type name must start exactly at index, with no whitespace before it. If fewer
        /// characters remain than the name has, Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public static List<Tuple<double, double>> ParsePrefixedPoints(string typeName, string text, ref int index) {
            if (index >= text.Length || !text.Substring(index, typeName.Length).Equals(typeName)) {
                throw new ArgumentException("Invalid geometry points format");
            }

            index += typeName.Length;   // skip type name
            return ParsePointList(ExtractParenthesized(text, ref index));
        }

        /// <summary>
        /// Pairs the first '(' at or after index with the next ')', so the content must hold no
        /// parentheses of its own. For "POINT(1 2)" with index 5, it returns "1 2" and sets index
        /// to 9, which is on the ')' and not past it.
        /// </summary>
        public static string ExtractParenthesized(string text, ref int index) {
            var openIndex = text.IndexOf('(', index);
            var closeIndex = text.IndexOf(')', openIndex);
            if (openIndex >= closeIndex) {
                throw new ArgumentException("Invalid geometry points format");
            }
            index = closeIndex;
            return text.Substring(openIndex + 1, closeIndex - openIndex - 1);
        }

        /// <summary>
        /// The type name is everything before the first '(', so "POINT (1 2)" yields "POINT " and
        /// returns null. Readers get index still at the type name.
        /// </summary>
        public static IGeometryObject ParseWktGeometry(string text, ref int index) {
            var openIndex = text.IndexOf('(', index);
            var typeName = text.Substring(index, openIndex - index);
            if (!readers.ContainsKey(typeName)) {
                return null;
            }

            return readers[typeName](text, ref index);
        }

        /// <summary>
        /// Reads the type code without moving offset, so each reader starts at its own header.
        /// GeometryCollection, or any unlisted code, throws.
        /// </summary>
        public static IGeometryObject ReadWkbGeometry(byte[] data, ref int offset) {
            if (data == null || data.Length - offset < 9) {
                throw new ArgumentException("Invalid geometry WKB format");
            }

            var type = (GeometryType)BitConverter.ToInt32(data, offset + 1);   // geometry type

            IGeometryObject result = null;

            switch (type) {
                case GeometryType.Point:
                    result = GeometryPoint.ReadPoint(data, ref offset);
                    break;
                case GeometryType.MultiPoint:
                    result = MultiPointGeometry.ReadMultiPoint(data, ref offset);
                    break;
                case GeometryType.Polygon:
                    result = GeometryPolygon.ReadPolygon(data, ref offset);
                    break;
                case GeometryType.MultiPolygon:
                    result = MultiPolygonGeometry.ReadMultiPolygon(data, ref offset);
                    break;
                case GeometryType.LineString:
                    result = LineStringGeometry.ReadLineString(data, ref offset);
                    break;
                case GeometryType.MultiLineString:
                    result = MultiLineStringGeometry.ReadMultiLineString(data, ref offset);
                    break;
                default:
                    throw new ArgumentException("Invalid geometry WKB format");
            }
            return result;
        }

        #endregion
    }
}
