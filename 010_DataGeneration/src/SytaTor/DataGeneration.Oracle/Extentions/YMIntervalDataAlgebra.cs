using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators.Oracle;

namespace Devart.SytaTor.DataGeneration.Oracle
{
    /// <summary>
    /// Interval data algebra
    /// </summary>
    public class YMIntervalDataAlgebra : BaseDataAlgebra
    {
        /// <summary>
        /// Gets the middle point.
        /// </summary>
        /// <param name="startRangeValue">The start range value.</param>
        /// <param name="endRangeValue">The end range value.</param>
        public override object GetMiddlePoint(object startRangeValue, object endRangeValue)
        {
            // Both bounds are summed in months and halved with integer division, so half a month
            // is dropped. For example, 1y5m and 2y8m give 49 months, then 24, which is 2y0m.
            long months = (((YMInterval)startRangeValue).Year + ((YMInterval)endRangeValue).Year) * 12 +
                        ((YMInterval)startRangeValue).Month + ((YMInterval)endRangeValue).Month;
            var M = months/2;
            var Y = (int) (M/12);
            var m = (int) (M - Y*12);
            return new YMInterval(Y, m);
        }
    }
}
