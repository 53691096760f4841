using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation option for XML data type for Oracle.
    /// </summary>
    [Serializable]
    public class OracleXmlGeneratorOptions : XmlGeneratorOptions
    {
        /// <summary>
        /// Create an instance of a class <see cref="OracleXmlGeneratorOptions"/>
        /// </summary>
        public OracleXmlGeneratorOptions()
        { }

        /// <summary>
        /// Create an instance of a class <see cref="OracleXmlGeneratorOptions"/> with specified values.
        /// </summary>
        /// <param name="column">Target column.</param>
        /// <param name="settings">Options that will be copied to current instance.</param>
        public OracleXmlGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings)
        { }
    }
}
