using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation option for Binary data type for Oracle.
    /// </summary>
    [Serializable]
    public class OracleBinaryGeneratorOptions : BinaryGeneratorOptions
    {
        public OracleBinaryGeneratorOptions()
        { }

        public OracleBinaryGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        {
            suggestedLenghtWhenToBig = 1000;
        }
    }
}
