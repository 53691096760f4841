using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace DataGeneration.Support
{
  /// <summary>
  /// Formats a numeric flag value as a boolean for preview.
  /// </summary>
  [DgRegisterIgnore]
  internal class BooleanPreviewFormatter : IDgPreviewFormatter
  {
    public BooleanPreviewFormatter()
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
            return (System.Convert.ToInt32(c) == 1).ToString();
        }
  }
}
