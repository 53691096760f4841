/*
 * Converts MySQL spatial values for the data generator. Text such as "LINESTRING(0 0,1 1)" is
 * dispatched by its leading tag through a static table of reader delegates, and WKB byte arrays
 * are dispatched by the type code in their header. Both paths pass a position or offset by
 * reference, so each reader advances it past what it consumed. The public helpers check WKB
 * headers and counts, split point lists and parenthesized bodies, and build the text and binary
 * forms of a sequence of geometries.
 */
namespace GeometryParsing
{
    using At9lKGb3G2vpPKvr1mH;
    using C5MC7Ubs373gKEchMHy;
    using Devart.SytaTor.DataGeneration;
    using Devart.SytaTor.DataGeneration.MySql;
    using GeometryPoints;
    using GeometryPolygons;
    using OkA8Z4bJ0Zw2ES0apav;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using tWPHe6bUD9bGp2nyqdu;

    internal class GeometryParser
    {
        /// <summary>
        /// Keyed by exact, case-sensitive tag; only six tags get a reader, so both collection tags
        /// find no entry.
        /// </summary>
        private static Dictionary<string, GeometryReader> readers;
        public static readonly string PointTag;
        public static readonly string MultiPointTag;
        public static readonly string LineStringTag;
        public static readonly string MultiLineStringTag;
        public static readonly string PolygonTag;
        public static readonly string MultiPolygonTag;
        public static readonly string GeometryCollectionTag;
        public static readonly string GeomCollectionTag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static GeometryParser()
        {
            // The tags are assigned first because the Add calls below use them as keys.
            PointTag = "POINT";
            MultiPointTag = "MULTIPOINT";
            LineStringTag = "LINESTRING";
            MultiLineStringTag = "MULTILINESTRING";
            PolygonTag = "POLYGON";
            MultiPolygonTag = "MULTIPOLYGON";
            GeometryCollectionTag = "GEOMETRYCOLLECTION";
            GeomCollectionTag = "GEOMCOLLECTION";
            readers = new Dictionary<string, GeometryReader>();
            readers.Add(PointTag, new GeometryReader(GeometryReaders.Instance.ReadPoint));
            readers.Add(MultiPointTag, new GeometryReader(GeometryReaders.Instance.ReadMultiPoint));
            readers.Add(PolygonTag, new GeometryReader(GeometryReaders.Instance.ReadPolygon));
            readers.Add(MultiPolygonTag, new GeometryReader(GeometryReaders.Instance.ReadMultiPolygon));
            readers.Add(LineStringTag, new GeometryReader(GeometryReaders.Instance.ReadLineString));
            readers.Add(MultiLineStringTag, new GeometryReader(GeometryReaders.Instance.ReadMultiLineString));
        }

        /// <summary>
        /// At least 9 bytes must remain: the byte-order byte, 4 type bytes and at least 4 more. The
        /// byte-order byte is skipped unread, and the type is decoded in the machine's byte order.
        /// From offset 0, a matching header leaves offset at 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckWkbHeader(GeometryType geometryType, byte[] data, ref int offset, string errorMessage)
        {
            if ((data == null) || ((data.Length - offset) < 9))
            {
                throw new ArgumentException(errorMessage);
            }
            offset++;
            if (BitConverter.ToInt32(data, offset) != ((int) geometryType))
            {
                throw new ArgumentException(errorMessage);
            }
            offset += 4;
        }

        /// <summary>
        /// Reads a 4-byte count in machine byte order, rejects negatives and moves offset past it;
        /// the bytes must already be known to exist, as after CheckWkbHeader's 9-byte check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadWkbCount(byte[] data, ref int offset, string errorMessage)
        {
            int num = BitConverter.ToInt32(data, offset);
            if (num < 0)
            {
                throw new ArgumentException(errorMessage);
            }
            offset += 4;
            return num;
        }

        /// <summary>
        /// Count and loop each enumerate the sequence, so it must yield the same items both times
        /// for the written count to match the elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendWkbGeometries<TGeometry>(List<byte> buffer, IEnumerable<TGeometry> geometries) where TGeometry: IGeometryObject
        {
            int count = geometries.Count<TGeometry>();
            buffer.AddRange(BitConverter.GetBytes(count));
            foreach (IGeometryObject obj2 in geometries)
            {
                buffer.AddRange(obj2.ToBinary());
            }
        }

        /// <summary>
        /// No outer tag is added: contents "0 0,1 1" and "2 2,3 3" give "(0 0,1 1),(2 2,3 3)"; an
        /// empty sequence gives "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string JoinGeometryContents<TGeometry>(IEnumerable<TGeometry> geometries) where TGeometry: IGeometryObject
        {
            StringBuilder builder = new StringBuilder();
            int num = 0;
            foreach (IGeometryObject obj2 in geometries)
            {
                if (num++ > 0)
                {
                    builder.Append(",");
                }
                builder.AppendFormat("({0})", obj2.ContentToString());
            }
            return builder.ToString();
        }

        /// <summary>
        /// Invariant culture makes the decimal mark a dot, so " 1.5 -2 " gives (1.5, -2). Two
        /// spaces between the numbers give three parts and the format error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tuple<double, double> ParsePoint(string text)
        {
            string[] strArray = text.Trim().Split(new char[] { ' ' });
            if (strArray.Length != 2)
            {
                throw new ArgumentException("Invalid geometry point format");
            }
            double num = double.Parse(strArray[0], NumberStyles.Any, CultureInfo.InvariantCulture);
            double num2 = double.Parse(strArray[1], NumberStyles.Any, CultureInfo.InvariantCulture);
            return new Tuple<double, double>(num, num2);
        }

        /// <summary>
        /// At least two entries are required, so "1 2" alone fails, while "1 2, 3 4" works because
        /// ParsePoint trims each piece. An empty entry, as in "1 2,,3 4", fails inside ParsePoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Tuple<double, double>> ParsePoints(string text)
        {
            string[] strArray = text.Split(new char[] { ',' });
            if (strArray.Length < 2)
            {
                throw new ArgumentException("Invalid geometry points format");
            }
            List<Tuple<double, double>> list = new List<Tuple<double, double>>();
            foreach (string str in strArray)
            {
                list.Add(ParsePoint(str));
            }
            return list;
        }

        /// <summary>
        /// The tag must start exactly at position (ordinal match). For "LINESTRING(0 0,1 1)" from
        /// 0, position becomes 10 after the tag and ends at 18, on the ')'. Text too short for the
        /// tag makes Substring throw instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Tuple<double, double>> ParseTaggedPoints(string tag, string text, ref int position)
        {
            if ((position >= text.Length) || !text.Substring(position, tag.Length).Equals(tag))
            {
                throw new ArgumentException("Invalid geometry points format");
            }
            position += tag.Length;
            return ParsePoints(ReadParenthesizedBody(text, ref position));
        }

        /// <summary>
        /// Takes the first '(' at or after position and the first ')' after it, so nested
        /// parentheses are not matched. A missing ')' gives -1 and fails the check. A missing '('
        /// makes the second IndexOf throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadParenthesizedBody(string text, ref int position)
        {
            int index = text.IndexOf('(', position);
            int num2 = text.IndexOf(')', index);
            if (index >= num2)
            {
                throw new ArgumentException("Invalid geometry points format");
            }
            position = num2;
            return text.Substring(index + 1, (num2 - index) - 1);
        }

        /// <summary>
        /// The key is everything from position to the next '(', so "POINT (1 2)" looks up "POINT "
        /// and returns null with position unchanged. On a match, the reader starts at the tag
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometryObject ReadTaggedGeometry(string text, ref int position)
        {
            int startIndex = text.IndexOf('(', position);
            string key = text.Substring(position, startIndex - position);
            if (!readers.ContainsKey(key))
            {
                return null;
            }
            return readers[key](text, ref position);
        }

        /// <summary>
        /// The type is read at offset+1 without moving offset, so the chosen reader still gets the
        /// offset at the header's start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometryObject ReadWkbGeometry(byte[] data, ref int offset)
        {
            if ((data == null) || ((data.Length - offset) < 9))
            {
                throw new ArgumentException("Invalid geometry WKB format");
            }
            GeometryType type = (GeometryType) BitConverter.ToInt32(data, offset + 1);
            IGeometryObject obj2 = null;
            switch (type)
            {
                case GeometryType.Point:
                    obj2 = GeometryPoint.ReadPoint(data, ref offset);
                    break;

                case GeometryType.MultiPoint:
                    obj2 = MultiPointGeometryIo.k3hHQoZ9by(data, ref offset);
                    break;

                case GeometryType.Polygon:
                    obj2 = GeometryPolygon.ReadPolygon(data, ref offset);
                    break;

                case GeometryType.MultiPolygon:
                    obj2 = MultiPolygonGeometryIo.dRjHoZr2io(data, ref offset);
                    break;

                case GeometryType.LineString:
                    obj2 = LineStringGeometryIo.iQQHMRyOSq(data, ref offset);
                    break;

                case GeometryType.MultiLineString:
                    obj2 = MultiLineStringGeometryIo.LjYHOr4uOj(data, ref offset);
                    break;

                default:
                    throw new ArgumentException("Invalid geometry WKB format");
            }
            return obj2;
        }

        /// <summary>
        /// Singleton whose methods become the reader table's delegates; each passes the text and
        /// position unchanged to one type's parser.
        /// </summary>
        [Serializable]
        private sealed class GeometryReaders
        {
            public static readonly GeometryParser.GeometryReaders Instance = new GeometryParser.GeometryReaders();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public GeometryReaders()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal IGeometryObject ReadPoint(string value, ref int currentIndex)
            {
                return GeometryPoint.ParseText(value, ref currentIndex);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal IGeometryObject ReadMultiPoint(string value, ref int currentIndex)
            {
                return MultiPointGeometryIo.yY1HVmiJNA(value, ref currentIndex);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal IGeometryObject ReadPolygon(string value, ref int currentIndex)
            {
                return GeometryPolygon.ParseText(value, ref currentIndex);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal IGeometryObject ReadMultiPolygon(string value, ref int currentIndex)
            {
                return MultiPolygonGeometryIo.GIIHxLHwNj(value, ref currentIndex);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal IGeometryObject ReadLineString(string value, ref int currentIndex)
            {
                return LineStringGeometryIo.yHVHnckF2a(value, ref currentIndex);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal IGeometryObject ReadMultiLineString(string value, ref int currentIndex)
            {
                return MultiLineStringGeometryIo.MkLHqgwR72(value, ref currentIndex);
            }
        }

        /// <summary>
        /// The reader advances currentIndex as it consumes input.
        /// </summary>
        private delegate IGeometryObject GeometryReader(string value, ref int currentIndex);
    }
}
