using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;
using System;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation option for CLOB data type for Oracle.
    /// </summary>
    [Serializable]
    public class OracleClobGeneratorOptions : OracleStringGeneratorOptions
    {
        /// <summary>
        /// Create an instance of a class <see cref="OracleClobGeneratorOptions"/>
        /// </summary>
        public OracleClobGeneratorOptions() : this(null, null) { }

        /// <summary>
        /// Create an instance of a class <see cref="OracleClobGeneratorOptions"/> with specified values.
        /// </summary>
        /// <param name="container">A reference to the container that holds services injected.</param>
        /// <param name="column">Target column.</param>
        public OracleClobGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        {
            MaxLength = defaultMaxLength;
        }

        /// <summary>
        /// Gets allowed max length of string that can be generated.
        /// </summary>
        /// <param name="column"><see cref="DgColumn"/> instance.</param>
        /// <returns>Count of characters</returns>
        protected override int GetMaxStringAllowedLenght(DgColumn column)
        {
            return 4000;
        }
    }
}
