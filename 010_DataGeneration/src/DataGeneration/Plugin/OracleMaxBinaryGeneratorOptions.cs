/*
 * Binary options for Oracle that fix the allowed length at 4000; everything else comes from
 * OracleBinaryGeneratorOptions.
 */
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
    public class OracleMaxBinaryGeneratorOptions : OracleBinaryGeneratorOptions
    {
        public OracleMaxBinaryGeneratorOptions()
        { }

        public OracleMaxBinaryGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column)
        {
        }
		
		/// <summary>
		/// The setter discards every assignment, so 4000 holds even after deserialization or a
		/// caller sets another value.
		/// </summary>
		public override int MaxAllowedLength
        {
            get { return 4000; }
            set { }
        }
	}
}
