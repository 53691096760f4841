using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation option for float data type for Oracle.
    /// </summary>
    [Serializable]
    public class OracleFloatGeneratorOptions : DecimalGeneratorOptions
    {
        /// <summary>
        /// Create an instance of a class <see cref="OracleFloatGeneratorOptions"/>
        /// </summary>
        public OracleFloatGeneratorOptions()
        { }

        public OracleFloatGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings)
        {
            if (column != null)
                SetPrecision(column.DataType.Precision);

            MinValue = Math.Truncate(DefaultMinValue);
            MaxValue = Math.Truncate(DefaultMaxValue);
        }

        /// <summary>
        /// Gets or sets total count of characters after decimal symbol which will be generated for one value.
        /// This property won't be serialized into xml.
        /// This value will be assigned for <see cref="FloatPointGeneratorOptions.Scale"/> property.
        /// For Oracle database this property always 0.
        /// </summary>
        [XmlIgnore]
        public override int Scale
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Gets or sets allowed total number of digits which will be generated for one value.
        /// This property won't be serialized into xml.
        /// This value will be assigned for <see cref="FloatPointGeneratorOptions.Precision"/> property.
        /// </summary>
        [XmlIgnore]
        public override int Precision
        {
            get { return this.precision; }
            set
            {
                if (this.precision == 0)
                    this.SetPrecision(value);
            }
        }

        public override void Assign(DgColumn column, DgSettings settings)
        {
            if (column != null)
                SetPrecision(column.DataType.Precision);

            base.Assign(column, settings);
        }

        private void SetPrecision(int? value)
        {
            if (value.HasValue)
            {
                int roundPrecision = (int)Math.Ceiling(value.Value * 0.30103);
                precision = roundPrecision > 26 ? 26 : roundPrecision;
            }
            else
                precision = 10;
        }
    }
}
