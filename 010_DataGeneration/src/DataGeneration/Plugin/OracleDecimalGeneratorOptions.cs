using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation option for decimal data type for Oracle.
    /// </summary>
    [Serializable]
    public class OracleDecimalGeneratorOptions : DecimalGeneratorOptions, IMinMaxValueOptions
    {
        #region Constructors

        /// <summary>
        /// Create an instance of a class <see cref="OracleDecimalGeneratorOptions"/>
        /// </summary>
        public OracleDecimalGeneratorOptions()
        { }

        /// <summary>
        /// Create an instance of a class <see cref="OracleDecimalGeneratorOptions"/> with specified values.
        /// </summary>
        /// <param name="column">Target column.</param>
        /// <param name="settings">Options that will be copied to current instance.</param>
        public OracleDecimalGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings)
        {
            MinValue = Math.Truncate(DefaultMinValue);
            MaxValue = Math.Truncate(DefaultMaxValue);
        }

        #endregion

        #region Properties

        [XmlIgnore]
        public DgColumnType DataType { get; private set; }

        object IMinMaxValueOptions.MinValue {
            get { return MinValue; }
            set { MinValue = Convert.ToDecimal(value); }
        }

        object IMinMaxValueOptions.MaxValue {
            get { return MaxValue; }
            set { MaxValue = Convert.ToDecimal(value); }
        }

        object IMinMaxValueOptions.MinAllowedValue => MinAllowedValue;

        object IMinMaxValueOptions.MaxAllowedValue => MaxAllowedValue;
        /// <summary>
        /// Gets or sets precision for transform to suggested data type.
        /// This property shows how plugin is migth transform this type.
        /// </summary>
        internal int PrecisionForTransform { get; private set; }

        /// <summary>
        /// Gets or sets scale for transform to suggested data type.
        /// This property shows how plugin is migth transform this type.
        /// </summary>
        internal int ScaleForTransform { get; private set; }

        /// <summary>
        /// Gets or sets minimal allowed value which can be set for <see cref="FloatPointGeneratorOptions.MinValue"/> and <see cref="FloatPointGeneratorOptions.MaxValue"/>.
        /// </summary>
        public override decimal MinAllowedValue
        {
            get
            {
                if (DataType == null)
                    return decimal.MinValue;

                if (Scale != 0 || Scale == Precision)
                    return Math.Truncate(MathHelper.GetMinDecimal(this.Unsigned, precision - Scale, 0));

                return base.MinAllowedValue;
            }
        }

        /// <summary>
        /// Gets or sets maximal allowed value which can be set for <see cref="FloatPointGeneratorOptions.MinValue"/> and <see cref="FloatPointGeneratorOptions.MaxValue"/>.
        /// </summary>
        public override decimal MaxAllowedValue
        {
            get
            {
                if (DataType == null)
                    return decimal.MaxValue;

                if (Scale != 0 || Scale == Precision)
                    return Math.Truncate(MathHelper.GetMaxDecimal(precision - Scale, 0));

                return base.MaxAllowedValue;
            }
        }

        #endregion

        #region Methods

        protected override List<ValidationSummary> GetValidateSummaries()
        {
            List<ValidationSummary> validationSummaries = GetValidateMinMax<Decimal>();

            if (validationSummaries != null &&
                validationSummaries.Count > 0)
                return validationSummaries;

            validationSummaries = new List<ValidationSummary>();
            if (Precision > 26)
                validationSummaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationThePrecisionCannonBeMoreThan, 26)));

            return validationSummaries;
        }

        public override void Assign(DgColumn column, DgSettings settings)
        {
            DataType = column.DataType;
            SetPrecisionScale(column);
            base.Assign(column, settings);
        }

        protected override void SetPrecisionScale(DgColumn column)
        {
            base.SetPrecisionScale(column);

            if (!column.Supported)
                return;

            OracleTypeTransform typeTransform = new OracleTypeTransform(this);
            int precision;
            int scale;
            typeTransform.TransformSuggestedType(this.DataType, out precision, out scale);

            this.PrecisionForTransform = precision;
            this.ScaleForTransform = scale;
        }

        #endregion
    }
}
