/*
 * Turns a binary value into preview text by parsing it with GeometryWrapper.FromBinary, while
 * DBNull and null pass through unchanged.
 */
using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using GeometryWrappers;

namespace DataGeneration.Support
{
    /// <summary>
    /// Formats a byte array value for preview.
    /// </summary>
    [DgRegisterIgnore]
    internal class NullSafeBytesPreviewFormatter : IDgPreviewFormatter
    {
        public NullSafeBytesPreviewFormatter()
        {
        }


        public object Format(object c)
        {
            // Both DBNull and null are returned as they came, so neither reaches the parser.
            if (Convert.IsDBNull(c) || c == null)
                return c;
            // Input that is not a byte array becomes null through the as cast.
            return GeometryWrapper.FromBinary(c as byte[]).ToString();
        }
    }
}
