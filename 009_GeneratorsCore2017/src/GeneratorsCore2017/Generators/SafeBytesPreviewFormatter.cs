using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using DataGeneration.Geometry;

namespace DataGeneration.Support
{
  /// <summary>
  /// Formats a byte array value for preview.
  /// </summary>
  [DgRegisterIgnore]
  internal class SafeBytesPreviewFormatter : IDgPreviewFormatter
  {
    public SafeBytesPreviewFormatter()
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
          return LineStringGeometry.FromBinary(c as byte[]).ToString();
        }
  }
}
