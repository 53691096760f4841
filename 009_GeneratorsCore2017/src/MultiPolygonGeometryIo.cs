using DataGeneration.Geometry;
using Devart.SytaTor.DataGeneration.MySql;

namespace At9lKGb3G2vpPKvr1mH
{
    internal static class MultiPolygonGeometryIo
    {
        public static IGeometryObject dRjHoZr2io(byte[] data, ref int offset)
        {
            return MultiPolygonGeometry.ParseWkb(data, ref offset);
        }

        public static IGeometryObject GIIHxLHwNj(string value, ref int currentIndex)
        {
            return MultiPolygonGeometry.ParseWkt(value, ref currentIndex);
        }
    }
}
