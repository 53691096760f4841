/*
 * Exposes the shared NHSGenerator for MySQL char, varchar and the text-size columns; like the
 * ISBN, ISMN and ISSN generators it declares only column types, with no match-pattern or options
 * attribute.
 */
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlNHSGenerator : NHSGenerator
    {
        /// <summary>
        /// Forwards options to NHSGenerator unchanged; the class adds no members.
        /// </summary>
        public MySqlNHSGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}
