/*
 * Turns MySQL spatial values, stored as WKB bytes, into readable text for preview, and formats
 * DATE values as day/month/year. For each spatial type name, the bytes are decoded only when the
 * type code in their header matches that column type; GEOMETRY accepts any defined code. Values
 * that are not byte arrays, or have another code, or fail decoding with ArgumentException, fall
 * back to the base conversion, as do all other type names.
 */
using Devart.SytaTor.DataGeneration.MySql;
using System;
using DataGeneration.Geometry;
using GeometryPoints;
using GeometryPolygons;
using GeometryWrappers;

namespace DataGeneration.Support {
    /// <summary>
    /// Converts values to a readable view for preview
    /// </summary>
    internal class GeometryPreviewConverter: Devart.SytaTor.DataGeneration.BasePreviewValueConverter {
        /// <summary>
        /// Type names are compared case-sensitively, so "point" goes straight to the base call at
        /// the end. That same call also handles bytes that fail a branch's checks.
        /// </summary>
        protected override object PrepareNotNullValue(string typeName, object value) {
            if (typeName == "LINESTRING") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                // A POLYGON value stored in a LINESTRING column fails the code check here, so the
                // base converter shows it.
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.LineString) {
                    try {
                        return LineStringGeometry.FromBinary(bytes).ToString();
                    }
                    catch (ArgumentException) {
                        // Only ArgumentException from decoding falls back to the base conversion;
                        // any other exception goes up to the caller.
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "MULTILINESTRING") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.MultiLineString) {
                    try {
                        return MultiLineStringGeometry.FromBinary(bytes).ToString();
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "POINT") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.Point) {
                    try {
                        return GeometryPoint.FromBinary(bytes).ToString();
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "MULTIPOINT") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.MultiPoint) {
                    try {
                        return MultiPointGeometry.FromBinary(bytes).ToString();
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "POLYGON") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.Polygon) {
                    try {
                        return GeometryPolygon.FromBinary(bytes).ToString();
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "MULTIPOLYGON") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.MultiPolygon) {
                    try {
                        return MultiPolygonGeometry.FromBinary(bytes).ToString();
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "GEOMETRYCOLLECTION" || typeName == "GEOMCOLLECTION") {
                // Both collection spellings share this branch and require the GeometryCollection
                // code.
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.GeometryCollection) {
                    try {
                        return GeometryCollection.FromBinary(bytes).ToString();
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "GEOMETRY") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                // No particular code is required; the bytes go to GeometryWrapper once the header
                // has any defined type.
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType)) {
                    try {
                        return GeometryWrapper.FromBinary(bytes).ToString();
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "DATE") {
                // The value must be a DateTime, or an InvalidCastException is thrown and not
                // caught. In a .NET custom format, '/' is the current culture's date separator, so
                // other cultures may show dots or dashes.
                return ((DateTime)value).ToString("dd/MM/yyyy");
            }

            return base.PrepareNotNullValue(typeName, value);
        }
    }
}
