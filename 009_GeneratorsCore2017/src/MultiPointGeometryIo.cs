using DataGeneration.Geometry;
using Devart.SytaTor.DataGeneration.MySql;

namespace C5MC7Ubs373gKEchMHy
{
    internal static class MultiPointGeometryIo
    {
        public static IGeometryObject k3hHQoZ9by(byte[] data, ref int offset)
        {
            return MultiPointGeometry.ParseWkb(data, ref offset);
        }

        public static IGeometryObject yY1HVmiJNA(string value, ref int currentIndex)
        {
            return MultiPointGeometry.ParseWkt(value, ref currentIndex);
        }
    }
}
