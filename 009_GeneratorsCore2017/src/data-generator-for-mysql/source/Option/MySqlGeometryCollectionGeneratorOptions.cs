using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlGeometryCollectionGeneratorOptions : MySqlGeometryGeneratorOptions
	{
		public short MinSpatialObjectsCount { get; set; }

		[XmlIgnore]
		public short MinAllowedSpatialObjectsCount => 1;

		public short MaxSpatialObjectsCount { get; set; }

		[XmlIgnore]
		public short MaxAllowedSpatialObjectsCount => 10;
	}
}
