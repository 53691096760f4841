/*
 * Builds default regular expressions for MySQL spatial column types in well-known-text form,
 * choosing a pattern by the column type name. Each shape pattern is assembled with StringBuilder
 * from static fragments: a coordinate pattern, five-point line templates and closed polygon rings.
 * Assign fixes the column size at 1000 after the base assignment.
 */
using System;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options {
	[Serializable]
	public class MySqlGeometryRegularExpressionGeneratorOptions : RegularExpressionGeneratorOptions {
		public MySqlGeometryRegularExpressionGeneratorOptions() : base() {
		}
		public MySqlGeometryRegularExpressionGeneratorOptions(DgColumn column, DgSettings settings) : base(column, settings) {
		}
		/// <summary>
		/// Coordinate pattern, ending in an optional exponent: E, an optional sign and two digits
		/// whose first is 0 to 3, as in E-12.
		/// </summary>
		private static string unsignedDoubleDefaultRegexp = @"\d{,5}.?\d{1,2}(E[-+]?[0-3]\d)?";
		/// <summary>
		/// Format string whose {0} receives the coordinate pattern for each y value; braces are
		/// doubled so that string.Format leaves {1,3} as a regex quantifier. X values fall in
		/// 10–19, 30–39, 50–59, 70–79 and 90–99.
		/// </summary>
		private static string lineContentFormat = @"1\d.\d{{1,3}} {0}, 3\d.\d{{1,3}} {0}, 5\d.\d{{1,3}} {0}, 7\d.\d{{1,3}} {0}, 9\d.\d{{1,3}} {0}";
		/// <summary>
		/// Same five-point line shifted to x values in 100–109, 300–309 and so on, used as the
		/// second line of a MULTILINESTRING.
		/// </summary>
		private static string lineContentFormat2 = @"10\d.\d{{1,3}} {0}, 30\d.\d{{1,3}} {0}, 50\d.\d{{1,3}} {0}, 70\d.\d{{1,3}} {0}, 90\d.\d{{1,3}} {0}";
		/// <summary>
		/// Closed ring that starts and ends at 10 10, with three optional vertices between the
		/// fixed corners. Its braces stay single because it is only appended or passed as a format
		/// argument, never used as a format string.
		/// </summary>
		private static string polygonContent = @"10 10, (2\d.\d{1,2} 1\d.\d{1,2},)? 4\d.\d{1,2} 1\d.\d{1,2}, (5\d.\d{1,2} 3\d.\d{1,2},)? 5\d.\d{1,2} 5\d.\d{1,2}, (3\d.\d{1,2} 5\d.\d{1,2},)? 1\d.\d{1,2} 5\d.\d{1,2}, 10 10";
		private static string polygonContent2 = @"100 100, (12\d.\d{1,2} 11\d.\d{1,2},)? 14\d.\d{1,2} 11\d.\d{1,2}, (15\d.\d{1,2} 13\d.\d{1,2},)? 15\d.\d{1,2} 15\d.\d{1,2}, (13\d.\d{1,2} 15\d.\d{1,2},)? 11\d.\d{1,3} 15\d.\d{1,2}, 100 100";

		protected override string GetDefaultExpression(DgColumnType dbColumnType) {
			IDgColumnTypeHelper columnTypeHelper = Container.Resolve<IDgColumnTypeHelper>();
			columnTypeHelper.IsUnsigned(dbColumnType);
			// Type names not listed yield an empty expression, and GEOMETRYCOLLECTION and
			// GEOMCOLLECTION share one pattern.
			switch(dbColumnType.Name) {
				case "POINT":
					return CreatePointRegex();
				case "LINESTRING":
					return CreateLineStringRegex();
				case "MULTILINESTRING":
					return CreateMultiLineStringRegex();
				case "POLYGON":
					return CreatePolygonRegex();
				case "MULTIPOLYGON":
					return CreateMultiPolygonRegex();
				case "MULTIPOINT":
					return CreateMultiPointRegex();
				case "GEOMETRY":
					return CreateGeometryRegex();
				case "GEOMETRYCOLLECTION":
				case "GEOMCOLLECTION":
					return CreateGeometryCollectionRegex();
				default:
					return string.Empty;
			}
		}

		public override void Assign(DgColumn column, DgSettings settings) {
			base.Assign(column, settings);
			// Set after base.Assign so that it replaces any size the base assigned.
			ColumnMaxSize = 1000;
		}

		private static string CreatePointContentRegex() {
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(@"{0} {0}", unsignedDoubleDefaultRegexp);
			return sb.ToString();
		}

		private static string CreatePointRegex() {
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(@"POINT\({0}\)", CreatePointContentRegex());
			return sb.ToString();
		}

		private static string CreateMultiPointContentRegex() {
			StringBuilder sb = new StringBuilder();
			// The doubled braces become {1,10}, so the pattern matches one point followed by one
			// to ten more, which is two to eleven points in all.
			sb.AppendFormat(@"{0}(, {0}){{1,10}}", CreatePointContentRegex());
			return sb.ToString();
		}

		private static string CreateMultiPointRegex() {
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(@"MULTIPOINT\({0}\)", CreateMultiPointContentRegex());
			return sb.ToString();
		}

		private static string CreateLineStringRegex() {
			StringBuilder sb = new StringBuilder();
			sb.Append(@"LINESTRING\(");
			sb.AppendFormat(lineContentFormat, unsignedDoubleDefaultRegexp);
			sb.Append(@"\)");
			return sb.ToString();
		}

		private static string CreatePolygonRegex() {
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(@"POLYGON\(\({0}\)\)", polygonContent);
			return sb.ToString();
		}

		private static string CreateMultiLineStringRegex() {
			StringBuilder sb = new StringBuilder();
			sb.Append(@"MULTILINESTRING\(\(");
			sb.AppendFormat(lineContentFormat, unsignedDoubleDefaultRegexp);
			sb.Append(@"\),\(");
			sb.AppendFormat(lineContentFormat2, unsignedDoubleDefaultRegexp);
			sb.Append(@"\)\)");
			return sb.ToString();
		}

		private static string CreateMultiPolygonRegex() {
			StringBuilder sb = new StringBuilder();
			sb.Append(@"MULTIPOLYGON\(\(\(");
			sb.Append(polygonContent);
			sb.Append(@"\)\),\(\(");
			sb.Append(polygonContent2);
			sb.Append(@"\)\)\)");
			return sb.ToString();
		}

		private static string CreateGeometryRegex() {
			StringBuilder sb = new StringBuilder();
			// Unanchored alternation of the six shape patterns.
			sb.AppendFormat(@"({0})|({1})|({2})|({3})|({4})|({5})", CreatePointRegex(), CreateMultiPointRegex(), CreatePolygonRegex(), CreateMultiPolygonRegex(), CreateLineStringRegex(), CreateMultiLineStringRegex());
			return sb.ToString();
		}

		private static string CreateGeometryCollectionRegex() {
			StringBuilder sb = new StringBuilder();
			// Wraps exactly one member shape, so the collection pattern matches a single geometry
			// inside it.
			sb.AppendFormat(@"GEOMETRYCOLLECTION\((({0})|({1})|({2})|({3})|({4})|({5}))\)", CreatePointRegex(), CreateMultiPointRegex(), CreatePolygonRegex(), CreateMultiPolygonRegex(), CreateLineStringRegex(), CreateMultiLineStringRegex());
			return sb.ToString();
		}
	}
}
