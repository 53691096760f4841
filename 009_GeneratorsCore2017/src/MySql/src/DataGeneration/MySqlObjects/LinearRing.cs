using System;
using System.Collections.Generic;
using System.Text;
using DataGeneration.Geometry;
using Devart.SytaTor.DataGeneration.MySql;

namespace GeometryModels
{
    /// <summary>
    /// Linear ring object. Implements the IGeometryObject interface.
    /// </summary>
    internal class LinearRingGeometry : IGeometryObject
    {
        /// <summary>
        /// List of geometry point objects.
        /// </summary>
        protected List<CoordinatePoint> points;

        /// <summary>
        /// Initializes a new instance of the LinearRingGeometry class with the specified list of points.
        /// </summary>
        /// <param name="pointVols">List of points of the ring.</param>
        public LinearRingGeometry(List<CoordinatePoint> pointVols)
        {
            points = pointVols;
        }

        /// <summary>
        /// Initializes a new instance of the LinearRingGeometry class with the specified LinearRingGeometry object.
        /// </summary>
        /// <param name="ring">LinearRingGeometry geometry object.</param>
        public LinearRingGeometry(LinearRingGeometry ring)
        {
            points = new List<CoordinatePoint>();
            points.AddRange(ring.points);
        }

        /// <summary>
        /// Parses geometry from WKT string.
        /// </summary>
        /// <param name="text">WKT string.</param>
        /// <returns>LinearRingGeometry object.</returns>
        public static LinearRingGeometry FromText(string text)
        {
            var values = GeometryConverter.ParsePoints(text);
            var points = new List<CoordinatePoint>();
            foreach (var pair in values)
                points.Add(new CoordinatePoint(pair.Item1, pair.Item2));
            return new LinearRingGeometry(points);
        }

        /// <summary>
        /// Parses geometry from the specified WKB.
        /// </summary>
        /// <param name="data">Byte representation of geometry WKB.</param>
        /// <returns>LinearRingGeometry object.</returns>
        public static LinearRingGeometry FromWkb(byte[] data)
        {
            int offset = 0;
            return ReadWkb(data, ref offset);
        }

        /// <summary>
        /// Parses geometry from the specified buffer using the specified start index in the array for parsing the data.
        /// Offset of data will be incremented. 
        /// </summary>
        /// <param name="data">Byte representation of geometry WKB.</param>
        /// <param name="offset">Start index in the array.</param>
        /// <returns>LinearRingGeometry object.</returns>
        public static LinearRingGeometry ReadWkb(byte[] data, ref int offset)
        {
            if (data == null || data.Length - offset < 4)
                throw new ArgumentException("Invalid geometry linearRing WKB format");
            return new LinearRingGeometry(ReadPoints(data, ref offset));
        }

        /// <summary>
        /// Gets byte representation of geometry Well-Known-Binary.
        /// </summary>
        /// <returns>The byte representation of geometry Well-Known-Binary.</returns>
        public virtual byte[] ToBinary()
        {
            List<byte> buffer = new List<byte>();
            int size = (int)points.Count;
            buffer.AddRange(BitConverter.GetBytes(size));
            foreach (var point in points)
                buffer.AddRange(point.ToBinary());
            return buffer.ToArray();
        }

        /// <summary>
        /// Gets string representation of geometry object.
        /// </summary>
        /// <returns>The string representation of geometry object.</returns>
        public override string ToString()
        {
            return ContentToString();
        }

        /// <summary>
        /// Gets string representation of geometry object content.
        /// </summary>
        /// <returns>The string representation of geometry object content.</returns>
        public virtual string ContentToString()
        {
            var sb = new StringBuilder();
            int i = 0;
            foreach (var point in points)
            {
                if (i++ > 0)
                    sb.Append(",");
                sb.Append(point.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads the point count and the points from the specified buffer.
        /// Offset of data will be incremented.
        /// </summary>
        /// <param name="data">Byte representation of geometry WKB.</param>
        /// <param name="offset">Start index in the array.</param>
        /// <returns>List of points.</returns>
        protected static List<CoordinatePoint> ReadPoints(byte[] data, ref int offset)
        {
            var size = GeometryConverter.ReadWkbCount(data, ref offset, "Invalid geometry linearRing WKB format");
            if (data.Length - offset < 16 * size) // 16 bytes for every point
                throw new ArgumentException("Invalid geometry linearRing WKB format");
            var points = new List<CoordinatePoint>();
            while (size-- > 0)
            {
                var pair = CoordinatePoint.ParseWkb(data, ref offset);
                points.Add(new CoordinatePoint(pair.Item1, pair.Item2));
            }
            return points;
        }
    }
}
