using DataGeneration.Geometry;
using Devart.SytaTor.DataGeneration.MySql;

namespace OkA8Z4bJ0Zw2ES0apav
{
    internal static class LineStringGeometryIo
    {
        public static IGeometryObject iQQHMRyOSq(byte[] data, ref int offset)
        {
            return LineStringGeometry.ParseWkb(data, ref offset);
        }

        public static IGeometryObject yHVHnckF2a(string value, ref int currentIndex)
        {
            return LineStringGeometry.ParseWkt(value, ref currentIndex);
        }
    }
}
