/*
 * Turns a binary value into preview text by parsing it with GeometryCollection.FromBinary, while
 * DBNull and null pass through unchanged.
 */
using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace DataGeneration.Support
{
    /// <summary>
    /// Formats a byte array value for preview.
    /// </summary>
    [DgRegisterIgnore]
    internal class NullSafeBytesPreviewFormatterB : IDgPreviewFormatter
    {
        public NullSafeBytesPreviewFormatterB()
        {
        }


        public object Format(object c)
        {
            // DBNull and null are returned as they came and never reach the parser.
            if (Convert.IsDBNull(c) || c == null)
                return c;
            // Input that is not a byte array becomes null through the as cast.
            return GeometryCollection.FromBinary(c as byte[]).ToString();
        }
    }
}
