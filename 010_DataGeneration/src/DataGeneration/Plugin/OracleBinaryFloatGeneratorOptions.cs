using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation option for binary_float data type for Oracle.
    /// </summary>
    [Serializable]
    public class OracleBinaryFloatGeneratorOptions : RealGeneratorOptions
    {
        /// <summary>
        /// Create an instance of a class <see cref="OracleBinaryFloatGeneratorOptions"/>
        /// </summary>
        public OracleBinaryFloatGeneratorOptions()
            : this(null, null)
        { 
        }

        /// <summary>
        /// Create an instance of a class <see cref="OracleBinaryFloatGeneratorOptions"/> with specified values.
        /// </summary>
        /// <param name="column">Target column.</param>
        /// <param name="settings">Options that will be copied to current instance.</param>
        public OracleBinaryFloatGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings)
        {
            MinValue = Convert.ToSingle(Math.Truncate((double)DefaultMinValue));
            MaxValue = Convert.ToSingle(Math.Truncate((double)DefaultMaxValue));
            Increment = 1f;

        }

        /// <summary>
        /// Gets or sets total count of characters after decimal symbol which will be generated for one value.
        /// This value will be assigned for <see cref="FloatPointGeneratorOptions.Scale"/> property.
        /// For Oracle database this property always 2.
        /// </summary>
        public override int Scale { get { return 2; } set { } }

        /// <summary>
        /// Gets or sets total number of digits which will be generated for one value.
        /// This value will be assigned for <see cref="FloatPointGeneratorOptions.Precision"/> property.
        /// For Oracle database this property always 7.
        /// </summary>
        public override int Precision { get { return 7; } set { } }
    }
}
