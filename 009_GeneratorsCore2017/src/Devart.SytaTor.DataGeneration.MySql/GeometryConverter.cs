/*
 * Converts geometry objects to and from well-known text (WKT) and well-known binary (WKB). All
 * readers share a ref cursor into the input string or byte array, and each step advances it past
 * what it consumed so the next step continues from there. ParseWktGeometry and ReadWkbGeometry
 * choose a per-type parser from the leading keyword or the binary type code, and the public
 * helpers parse headers, counts, coordinate pairs and parenthesized lists for those parsers to
 * reuse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql;

namespace DataGeneration.Geometry
{
	internal class GeometryConverter
	{
		public static readonly string PointKeyword = "POINT";
		public static readonly string MultiPointKeyword = "MULTIPOINT";
		public static readonly string LineStringKeyword = "LINESTRING";
		public static readonly string MultiLineStringKeyword = "MULTILINESTRING";
		public static readonly string PolygonKeyword = "POLYGON";
		public static readonly string MultiPolygonKeyword = "MULTIPOLYGON";
		public static readonly string GeometryCollectionKeyword = "GEOMETRYCOLLECTION";
		public static readonly string GeomCollectionKeyword = "GEOMCOLLECTION";

		private delegate IGeometryObject GeometryReader(string value, ref int currentIndex);

		#region WKB

		public static void ValidateWkbHeader(GeometryType type, byte[] value, ref int currentIndex, string exceptionMessage)
		{
			// Requires at least 9 bytes from the cursor, though only 5 are consumed here: the
			// byte-order byte and the 4-byte type code.
			if(value == null || value.Length - currentIndex < 9)
				throw new ArgumentException(exceptionMessage);

			// skip byte order type
			currentIndex++;

			if (BitConverter.ToInt32(value, currentIndex) != (int)type)
				throw new ArgumentException(exceptionMessage);

			currentIndex += 4;
		}

		public static int ReadWkbCount(byte[] value, ref int currentIndex, string exceptionMessage)
		{
			int result = BitConverter.ToInt32(value, currentIndex);
			// A negative count is rejected before the cursor moves, so on failure it still points
			// at the count.
			if (result < 0)
				throw new ArgumentException(exceptionMessage);

			currentIndex += 4;
			return result;
		}

		public static void WriteWkbCollection<TItem>(List<byte> values, IEnumerable<TItem> items)
			where TItem : IGeometryObject
		{
			// Writes a 4-byte count and then each item's binary form in order; the sequence is
			// enumerated twice, once to count and once to write.
			int collectionLength = items.Count();
			values.AddRange(BitConverter.GetBytes(collectionLength));

			foreach(TItem item in items)
				values.AddRange(item.ToBinary());
		}

		#endregion

		#region WKT

		public static string JoinGeometryContents<TGeometryItem>(IEnumerable<TGeometryItem> value)
			where TGeometryItem : IGeometryObject
		{
			StringBuilder resultBuilder = new StringBuilder();
			int i = 0;

			foreach(TGeometryItem item in value)
			{
				// A comma goes before every item except the first, so contents "1 2,3 4" and "5 6"
				// give "(1 2,3 4),(5 6)".
				if(i++ > 0)
					resultBuilder.Append(",");

				resultBuilder.AppendFormat("({0})", item.ContentToString());
			}

			return resultBuilder.ToString();
		}

		public static Tuple<double, double> ParsePoint(string value)
		{
			// Exactly one space must separate the pair after trimming: "1.5 -2" gives (1.5, -2),
			// while "1  2" splits into three parts and is rejected. Invariant culture makes '.'
			// the decimal mark.
			string[] coordinates = value.Trim().Split(' ');

			if (coordinates.Length != 2)
				throw new ArgumentException("Invalid geometry point format");

			double x = double.Parse(coordinates[0], NumberStyles.Any, CultureInfo.InvariantCulture);
			double y = double.Parse(coordinates[1], NumberStyles.Any, CultureInfo.InvariantCulture);

			return new Tuple<double, double>(x, y);
		}

		public static List<Tuple<double, double>> ParsePoints(string value)
		{
			string[] textPoints = value.Split(',');

			// At least two comma-separated points are required, so "0 0,1 1" parses but a lone "0
			// 0" throws.
			if (textPoints.Length < 2)
				throw new ArgumentException("Invalid geometry points format");

			List<Tuple<double, double>> result = new List<Tuple<double, double>>();

			foreach(string pointValue in textPoints)
				result.Add(ParsePoint(pointValue));

			return result;
		}

		public static List<Tuple<double, double>>ParsePrefixedPoints(string expectedTypeString, string content, ref int currentIndex)
		{
			// The keyword must sit exactly at the cursor and is compared case-sensitively; the
			// first parenthesized group after it is read as the point list.
			if (currentIndex >= content.Length || !content.Substring(currentIndex, expectedTypeString.Length).Equals(expectedTypeString))
				throw new ArgumentException("Invalid geometry points format");

			currentIndex += expectedTypeString.Length;

			return ParsePoints(ReadParenthesizedText(content, ref currentIndex));
		}

		public static string ReadParenthesizedText(string value, ref int currentIndex)
		{
			int beginIndex = value.IndexOf('(', currentIndex);
			int endIndex = value.IndexOf(')', beginIndex);

			// Catches a missing ')' (endIndex is -1); an empty "()" passes and yields an empty
			// string. Nesting is not tracked, so the text ends at the first ')'.
			if (beginIndex >= endIndex)
				throw new ArgumentException("Invalid geometry points format");

			// The cursor is left on the closing parenthesis, not past it: "POINT(1 2)" read from 0
			// returns "1 2" with the cursor at 9.
			currentIndex = endIndex;
			return value.Substring(beginIndex + 1, endIndex - beginIndex - 1);
		}

		/// <summary>
		/// Maps each WKT keyword to its parser; the two geometry collection keywords have no entry.
		/// </summary>
		private static Dictionary<string, GeometryReader> ParsesDictionary = new Dictionary<string, GeometryReader>()
		{
			{ PointKeyword,					(string value, ref int currentIndex) => CoordinatePoint.ParseWkt(value, ref currentIndex)},
			{ MultiPointKeyword,			(string value, ref int currentIndex) => MultiPointGeometry.ParseWkt(value, ref currentIndex)},
			{ PolygonKeyword,				(string value, ref int currentIndex) => PolygonGeometry.ParseWkt(value, ref currentIndex)},
			{ MultiPolygonKeyword,			(string value, ref int currentIndex) => MultiPolygonGeometry.ParseWkt(value, ref currentIndex)},
			{ LineStringKeyword,			(string value, ref int currentIndex) => LineStringGeometry.ParseWkt(value, ref currentIndex)},
			{ MultiLineStringKeyword,		(string value, ref int currentIndex) => MultiLineStringGeometry.ParseWkt(value, ref currentIndex)},
		};

		public static IGeometryObject ParseWktGeometry(string value, ref int currentIndex)
		{
			int beginIndex = value.IndexOf('(', currentIndex);
			// The key is exactly the text between the cursor and the first '(', so "POINT (1 2)"
			// yields "POINT " and no match. Unknown keywords give null, and the parser receives
			// the cursor still on the keyword.
			string subString = value.Substring(currentIndex, beginIndex - currentIndex);
			if (!ParsesDictionary.ContainsKey(subString)) return null;
			return ParsesDictionary[subString](value, ref currentIndex);
		}

		#endregion

		#region WKB parsing

		public static IGeometryObject ReadWkbGeometry(byte[] value, ref int currentIndex)
		{
			if (value == null || value.Length - currentIndex < 9)
				throw new ArgumentException("Invalid geometry WKB format");

			// The type code at offset 1 is peeked without moving the cursor, so the chosen parser
			// starts at the byte-order byte; unlisted codes throw.
			GeometryType type = (GeometryType)BitConverter.ToInt32(value, currentIndex + 1);

			IGeometryObject result = null;
			switch(type)
			{
				case GeometryType.Point:
					result = CoordinatePoint.ParseWkb(value, ref currentIndex);
					break;
				case GeometryType.MultiPoint:
					result = MultiPointGeometry.ParseWkb(value, ref currentIndex);
					break;
				case GeometryType.Polygon:
					result = PolygonGeometry.ParseWkb(value, ref currentIndex);
					break;
				case GeometryType.MultiPolygon:
					result = MultiPolygonGeometry.ParseWkb(value, ref currentIndex);
					break;
				case GeometryType.LineString:
					result = LineStringGeometry.ParseWkb(value, ref currentIndex);
					break;
				case GeometryType.MultiLineString:
					result = MultiLineStringGeometry.ParseWkb(value, ref currentIndex);
					break;
				default:
					throw new ArgumentException("Invalid geometry WKB format");
			}

			return result;
		}

		#endregion
	}
}
