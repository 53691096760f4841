using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
    /// <summary>
    /// Represents a MySql Python generator.
    /// </summary>
    [DgGeneratedType("usmallint")]
    [DgGeneratedType("double")]
    [DgGeneratedType("bigint")]
    [DgGeneratedType("varbinary")]
    [DgGeneratedType("char")]
    [DgGeneratedType("binary")]
    [DgGeneratedType("longtext")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("mediumint")]
    [DgGeneratedType("umediumint")]
    [DgGeneratedType("polygon")]
    [DgGeneratedType("tinyint")]
    [DgGeneratedType("smallint")]
    [DgGeneratedType("ubigint")]
    [DgGeneratedType("date")]
    [DgGeneratedType("datetime")]
    [DgGeneratedType("utinyint")]
    [DgGeneratedType("ufloat")]
    [DgGeneratedType("decimal")]
    [DgGeneratedType("int")]
    [DgGeneratedType("bool")]
    [DgGeneratedType("udecimal")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("multipolygon")]
    [DgGeneratedType("point")]
    [DgGeneratedType("uint")]
    [DgGeneratedType("text")]
    [DgGeneratedType("geomcollection")]
    [DgGeneratedType("blob")]
    [DgGeneratedType("bit")]
    [DgGeneratedType("longblob")]
    [DgGeneratedType("time")]
    [DgGeneratedType("mediumblob")]
    [DgGeneratedType("geometry")]
    [DgGeneratedType("geometrycollection")]
    [DgGeneratedType("tinyblob")]
    [DgGeneratedType("enum")]
    [DgGeneratedType("multipoint")]
    [DgGeneratedType("set")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("year")]
    [DgGeneratedType("json")]
    [DgGeneratedType("multilinestring")]
    [DgGeneratedType("float")]
    [DgGeneratedType("timestamp")]
    [DgGeneratedType("linestring")]
    public class MySqlPythonGenerator : PythonGenerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlPythonGenerator"/> class.
        /// </summary>
        /// <param name="options">Instance of IGeneratorOptions.</param>
        public MySqlPythonGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}
