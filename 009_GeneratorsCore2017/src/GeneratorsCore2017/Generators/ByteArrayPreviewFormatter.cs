using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using GeometryPolygons;

namespace DataGeneration.Support
{
  /// <summary>
  /// Formats a byte array value for preview.
  /// </summary>
  [DgRegisterIgnore]
  internal class ByteArrayPreviewFormatter : IDgPreviewFormatter
  {
    public ByteArrayPreviewFormatter()
    {      
    }

        /// <summary>
        /// Formats the specified object.
        /// </summary>
        /// <param name="c">The value to format.</param>
        /// <returns>A string representation of Object.</returns>
        public object Format(object c)
        {
            if ((c is DBNull))
                return c;
            return GeometryPolygon.FromBinary(c as byte[]).ToString();
        }
  }
}
