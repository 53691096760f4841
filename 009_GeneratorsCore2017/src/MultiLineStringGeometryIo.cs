using DataGeneration.Geometry;
using Devart.SytaTor.DataGeneration.MySql;

namespace tWPHe6bUD9bGp2nyqdu
{
    internal static class MultiLineStringGeometryIo
    {
        public static IGeometryObject LjYHOr4uOj(byte[] data, ref int offset)
        {
            return MultiLineStringGeometry.ParseWkb(data, ref offset);
        }

        public static IGeometryObject MkLHqgwR72(string value, ref int currentIndex)
        {
            return MultiLineStringGeometry.ParseWkt(value, ref currentIndex);
        }
    }
}
