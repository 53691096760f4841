/*
 * Registers the single-values weighted-list generator with the widest column-type list of the four
 * MySQL weighted-list generators. It takes every type the nested and regex variants take, plus
 * year, timestamp, bit, bool, numeric, unumeric and the spatial types geometry, point, linestring,
 * polygon and their multi and collection forms. json, enum and set are not listed. MySQL
 * single-values options and the weighted-list view and editor model are attached, and matching is
 * Priority 0 on any table and column.
 */
using DataGeneration.Support;
using Devart.Data.MySql;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("usmallint")]
    [DgGeneratedType("utinyint")]
    [DgGeneratedType("ufloat")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("uint")]
    [DgGeneratedType("umediumint")]
    [DgGeneratedType("year")]
    [DgGeneratedType("unumeric")]
    [DgGeneratedType("geometry")]
    [DgGeneratedType("multipolygon")]
    [DgOptionView(typeof(WeightedListView), ViewModelType = typeof(WeightedListOptionsEditorModel))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("geomcollection")]
    [DgGeneratedType("multipoint")]
    [DgGeneratedType("point")]
    [DgGeneratedType("polygon")]
    [DgGeneratedType("geometrycollection")]
    [DgGeneratedType("timestamp")]
    [DgGeneratedType("text")]
    [DgGeneratedType("linestring")]
    [DgGeneratedType("binary")]
    [DgGeneratedType("multilinestring")]
    [DgGeneratedType("varbinary")]
    [DgGeneratedType("numeric")]
    [DgGeneratedType("longblob")]
    [DgGeneratedType("blob")]
    [DgGeneratedType("float")]
    [DgGeneratedType("date")]
    [DgGeneratedType("tinyint")]
    [DgGeneratedType("ubigint")]
    [DgGeneratedType("udouble")]
    [DgGeneratedType("double")]
    [DgGeneratedType("mediumint")]
    [DgGeneratedType("bigint")]
    [DgGeneratedType("bool")]
    [DgGeneratedType("smallint")]
    [DgGeneratedType("longtext")]
    [DgGeneratedType("int")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("mediumblob")]
    [DgGeneratedType("tinyblob")]
    [DgGeneratedType("bit")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("datetime")]
    [DgGeneratedType("time")]
    [DgGeneratedType("char")]
    [DgOptionsType(typeof(MySqlWeightedListGeneratorSingleValuesOptions))]
    [DgGeneratedType("udecimal")]
    [DgGeneratedType("decimal")]
    public class MySqlWeightedListGeneratorSingleValues : WeightedListGeneratorSingleValues
    {
        // Forwards options to WeightedListGeneratorSingleValues unchanged; the class adds no
        // members, so adding a column type here only widens where the base generator is offered.
        public MySqlWeightedListGeneratorSingleValues(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}
