using Devart.SytaTor.DataGeneration.MySql;
using System;

namespace DataGeneration.Support {
    /// <summary>
    /// Converts values to a readable view for preview
    /// </summary>
    internal class GeometryPreviewConverter: Devart.SytaTor.DataGeneration.BasePreviewValueConverter {
        protected override object PrepareNotNullValue(string typeName, object value) {
            if (typeName == "LINESTRING") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.LineString) {
                    try {
                        return ByteStringHelper.A0j(bytes);
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "MULTILINESTRING") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.MultiLineString) {
                    try {
                        return ByteValueHelper.R0F(bytes);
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
                        return BytesRenderHelper.Ftt(bytes);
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
                        return ByteSequenceHelper.H0y(bytes);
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
                        return BytesDecodeHelper.Dti(bytes);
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
                        return BytesEncodeHelper.ct4(bytes);
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "GEOMETRYCOLLECTION" || typeName == "GEOMCOLLECTION") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType) && geometryType == GeometryType.GeometryCollection) {
                    try {
                        return ByteDisplayHelper.D0e(bytes);
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "GEOMETRY") {
                var bytes = value as byte[];
                GeometryType? geometryType;
                if (bytes != null && GeometryCodec.TryReadGeometryType(bytes, out geometryType)) {
                    try {
                        return BytesToTextHelper.w0Z(bytes);
                    }
                    catch (ArgumentException) {
                        return base.PrepareNotNullValue(typeName, value);
                    }
                }
            }
            else if (typeName == "DATE") {
                return ((DateTime)value).ToString("dd/MM/yyyy");
            }

            return base.PrepareNotNullValue(typeName, value);
        }
    }
}
