/*
 * Formats a multipoint value for preview. DBNull passes through unchanged. Any other value goes as
 * a byte array to MultiPointGeometryIo.OJCHa8DJge, and the result's ToString is shown.
 */
namespace qidJxxsIsk7qV47hyV
{
    using Devart.SytaTor.DataGeneration;
    using Devart.SytaTor.DataGeneration.Generators;
    using Devart.SytaTor.DataGeneration.Interfaces;
    using System;
    using System.Runtime.CompilerServices;

    [DgRegisterIgnore]
    internal class MultiPointPreviewFormatter : IDgPreviewFormatter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiPointPreviewFormatter()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Format(object value)
        {
            object obj2;
            if (value is DBNull)
            {
                obj2 = value;
            }
            else
            {
                // The as-cast passes null for any value that is not a byte array.
                obj2 = C5MC7Ubs373gKEchMHy.MultiPointGeometryIo.OJCHa8DJge(value as byte[]).ToString();
            }
            return obj2;
        }
    }
}
