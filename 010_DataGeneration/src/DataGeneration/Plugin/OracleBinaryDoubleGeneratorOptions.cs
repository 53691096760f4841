using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation option for binary_double data type for Oracle.
    /// </summary>
    [Serializable]
    public class OracleBinaryDoubleGeneratorOptions : FloatGeneratorOptions
    {
        /// <summary>
        /// Create an instance of a class <see cref="OracleBinaryDoubleGeneratorOptions"/>
        /// </summary>
        public OracleBinaryDoubleGeneratorOptions()
            : this(null, null)
        {
        }

        /// <summary>
        /// Create an instance of a class <see cref="OracleBinaryDoubleGeneratorOptions"/> with specified values.
        /// </summary>
        /// <param name="column">Target column.</param>
        /// <param name="settings">Options that will be copied to current instance.</param>
        public OracleBinaryDoubleGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings)
        {
        }

        /// <summary>
        /// Gets or sets total number of digits which will be generated for one value.
        /// This value will be assigned for <see cref="FloatPointGeneratorOptions.Precision"/> property.
        /// For Oracle database this property always 12.
        /// </summary>
        public override int Precision { get { return 12; } set { } }

        /// <summary>
        /// Gets or sets total count of characters after decimal symbol which will be generated for one value.
        /// This value will be assigned for <see cref="FloatPointGeneratorOptions.Scale"/> property.
        /// For Oracle database this property always 3.
        /// </summary>
        public override int Scale { get { return 3; } set { } }
    }
}
