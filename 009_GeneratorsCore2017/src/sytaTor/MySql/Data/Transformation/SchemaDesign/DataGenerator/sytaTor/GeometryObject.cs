/*
 * Lists the geometry kinds, numbered from 1, and declares the contract for geometry values that
 * can render themselves as bytes or as text.
 */
namespace Devart.SytaTor.DataGeneration.MySql
{
    public enum GeometryType
    {
        Point = 1,
        LineString,
        Polygon,
        MultiPoint,
        MultiLineString,
        MultiPolygon,
        GeometryCollection
    }

    public interface IGeometryObject
    {
        byte[] ToBinary();

        string ContentToString();
    }
}
