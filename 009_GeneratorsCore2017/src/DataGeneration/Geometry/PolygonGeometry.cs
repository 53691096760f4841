using Devart.SytaTor.DataGeneration.MySql;
using GeometryPolygons;

namespace DataGeneration.Geometry
{
    internal static class PolygonGeometry
    {
        public static IGeometryObject ParseWkt(string value, ref int currentIndex)
        {
            return GeometryPolygon.ParseText(value, ref currentIndex);
        }

        public static IGeometryObject ParseWkb(byte[] data, ref int offset)
        {
            return GeometryPolygon.ReadPolygon(data, ref offset);
        }
    }
}
