using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlGeometryGeneratorOptions : GeneratorOptions
	{
		public MySqlPointGeneratorOptions PointGeneratorOptions { get; set; }

		public MySqlLineStringGeneratorOptions LineStringGeneratorOptions { get; set; }

		public MySqlPolygonGeneratorOptions PolygonGeneratorOptions { get; set; }

		public MySqlMultiPointGeneratorOptions MultiPointGeneratorOptions { get; set; }

		public MySqlMultiLineStringGeneratorOptions MultiLineStringGeneratorOptions { get; set; }

		public MySqlMultiPolygonGeneratorOptions MultiPolygonGeneratorOptions { get; set; }
	}
}
