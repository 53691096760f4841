using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation options that used for data generation for string data type.
    /// </summary>
    [Serializable]
    public class OracleStringGeneratorOptions : StringGeneratorOptions
    {
        protected const int defaultMaxLength = 1000;

        #region .ctor

        /// <summary>
        /// Create an instance of class <see cref="OracleStringGeneratorOptions"/>.
        /// This constructor is used for serialization.
        /// </summary>
        public OracleStringGeneratorOptions() : this(null, null) { }

        /// <summary>
        /// Create an instance of class <see cref="OracleStringGeneratorOptions"/>.
        /// </summary>
        /// <param name="container">A reference to the container which contents services injected.</param>
        /// <param name="column">Target column.</param>
        public OracleStringGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets allowed max length of string that can be generated.
        /// </summary>
        /// <param name="column"><see cref="DgColumn"/> instance.</param>
        /// <returns>Count of characters</returns>
        protected override int GetMaxStringAllowedLenght(DgColumn column)
        {
            return column.DataType.Length <= defaultMaxLength ? column.DataType.Length : defaultMaxLength;
        }
        #endregion
    }
}
