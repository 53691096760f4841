namespace GeometryWrappers
{
    using System;
    using DataGeneration.Geometry;
    using Devart.SytaTor.DataGeneration.MySql;

    /// <summary>
    /// Wraps a geometry value parsed from WKT or WKB.
    /// </summary>
    internal class GeometryWrapper : IGeometryObject
    {
        private readonly IGeometryObject geom;

        private GeometryWrapper(IGeometryObject geom)
        {
            this.geom = geom;
        }

        /// <summary>
        /// Parses geometry from WKT string.
        /// </summary>
        /// <param name="text">WKT string.</param>
        /// <param name="offset">Start index in the string.</param>
        /// <returns>GeometryWrapper object.</returns>
        public static GeometryWrapper ParseText(string text, ref int offset)
        {
            IGeometryObject geom = GeometryConverter.ParseWktGeometry(text, ref offset);
            if (geom != null)
                return new GeometryWrapper(geom);
            throw new ArgumentException("Invalid geometry format");
        }

        /// <summary>
        /// Parses geometry from WKB.
        /// </summary>
        /// <param name="data">Byte representation of WKB.</param>
        /// <returns>GeometryWrapper object.</returns>
        public static GeometryWrapper FromBinary(byte[] data)
        {
            int offset = 0;
            return ReadBinary(data, ref offset);
        }

        /// <summary>
        /// Parses geometry from the specified buffer using the specified start index in the array for parsing the data.
        /// Offset of data will be incremented. 
        /// </summary>
        /// <param name="data">Byte representation of WKB.</param>
        /// <param name="offset">Start index in the array.</param>
        /// <returns>GeometryWrapper object.</returns>
        public static GeometryWrapper ReadBinary(byte[] data, ref int offset)
        {
            return new GeometryWrapper(GeometryConverter.ReadWkbGeometry(data, ref offset));
        }

        /// <summary>
        /// Gets byte representation of geometry Well-Known-Binary.
        /// </summary>
        /// <returns>The byte representation of geometry Well-Known-Binary.</returns>
        public byte[] ToBinary()
        {
            return geom.ToBinary();
        }

        /// <summary>
        /// Gets string representation of geometry object content.
        /// </summary>
        /// <returns>The string representation of geometry object content.</returns>
        public string ContentToString()
        {
            return geom.ContentToString();
        }

        /// <summary>
        /// Gets string representation of geometry object.
        /// </summary>
        /// <returns>The string representation of geometry object.</returns>
        public override string ToString()
        {
            return geom.ToString();
        }
    }
}
