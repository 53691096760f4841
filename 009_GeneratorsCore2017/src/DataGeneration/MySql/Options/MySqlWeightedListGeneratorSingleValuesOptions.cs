/*
 * Builds the default weighted list of sample values for a MySQL column, by overriding
 * GetWeightedListSingleValuesDefaults from the base options class. The column type's name selects
 * a fixed set of two or three values, each paired with a falling weight. Each value is boxed as
 * the CLR type that suits the column: short, int, long, double, float, decimal, TimeSpan,
 * DateTime, string or byte array. DECIMAL and NUMERIC adapt their values to precision and scale,
 * and BIT depends on precision. The TEXT family asks a container-resolved type helper whether the
 * type is binary. Two helpers append the shared string and binary samples to the list being built.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlWeightedListGeneratorSingleValuesOptions : WeightedListGeneratorSingleValuesOptions
  {
    public MySqlWeightedListGeneratorSingleValuesOptions()
    {
    }

    public MySqlWeightedListGeneratorSingleValuesOptions(IIocContainer container)
      : base(container)
    {
    }

    public MySqlWeightedListGeneratorSingleValuesOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    /// <summary>
    /// Each call builds a new list. A type name that matches no case, or BIT without a positive
    /// precision, yields an empty list.
    /// </summary>
    protected override IEnumerable<WeightedListItem> GetWeightedListSingleValuesDefaults(DgColumnType dbColumnType)
    {
      // A capacity of 3 fits every case here, since no branch adds more than three items. It is
      // only an initial size, not a limit.
      List<WeightedListItem> source = new List<WeightedListItem>(3);
      switch (dbColumnType.Name)
      {
        case "BIT":
          // Values are added only when precision is known and above zero, so BIT with null or zero
          // precision leaves the list empty. Both values are boxed as long.
          if (dbColumnType.Precision.HasValue && dbColumnType.Precision.Value > 0)
          {
            source.Add(new WeightedListItem(0L, 25));
            source.Add(new WeightedListItem(1L, 10));
            break;
          }
          break;
        case "BOOL":
          // The (object)(short) casts fix the boxed type. A consumer unboxing these values must
          // use short, because unboxing a boxed short as int throws InvalidCastException.
          source.Add(new WeightedListItem((object) (short) 1, 25));
          source.Add(new WeightedListItem((object) (short) 0, 15));
          break;
        case "TINYINT":
          source.Add(new WeightedListItem((object) (short) 11, 25));
          source.Add(new WeightedListItem((object) (short) 22, 15));
          source.Add(new WeightedListItem((object) (short) 33, 10));
          break;
        case "SMALLINT":
          source.Add(new WeightedListItem((object) (short) 11, 25));
          source.Add(new WeightedListItem((object) (short) 22, 15));
          source.Add(new WeightedListItem((object) (short) 33, 10));
          break;
        // INT and MEDIUMINT box as int and BIGINT boxes as long. Each integer width keeps its own
        // CLR type even though the numbers are the same 11, 22 and 33.
        case "INT":
        case "MEDIUMINT":
          source.Add(new WeightedListItem((object) 11, 25));
          source.Add(new WeightedListItem((object) 22, 15));
          source.Add(new WeightedListItem((object) 33, 10));
          break;
        case "BIGINT":
          source.Add(new WeightedListItem((object) 11L, 25));
          source.Add(new WeightedListItem((object) 22L, 15));
          source.Add(new WeightedListItem((object) 33L, 10));
          break;
        case "DOUBLE":
          source.Add(new WeightedListItem((object) 11.0, 25));
          source.Add(new WeightedListItem((object) 22.0, 15));
          source.Add(new WeightedListItem((object) 33.0, 10));
          break;
        case "FLOAT":
          source.Add(new WeightedListItem((object) 11f, 25));
          source.Add(new WeightedListItem((object) 22f, 15));
          source.Add(new WeightedListItem((object) 33f, 10));
          break;
        case "DECIMAL":
        case "NUMERIC":
          decimal num1;
          decimal num2;
          decimal num3;
          // This is lifted equality on int?, which is true when precision equals scale or when
          // both are null. A column with precision 5 and scale 5, or with neither set, gets 0.1,
          // 0.2 and 0.3, values with no integer digits.
          if (dbColumnType.Precision == dbColumnType.Scale)
          {
            num1 = 0.1M;
            num2 = 0.2M;
            num3 = 0.3M;
          }
          else
          {
            int? precision = dbColumnType.Precision;
            int? scale = dbColumnType.Scale;
            int? nullable1;
            // If either precision or scale is missing, the difference stays null, which fails the
            // check below and leads to 11, 22 and 33.
            if (!precision.HasValue || !scale.HasValue)
            {
              nullable1 = new int?();
            }
            else
              nullable1 = new int?(precision.GetValueOrDefault() - scale.GetValueOrDefault());
            int? nullable3 = nullable1;
            // Exactly one integer digit picks 1, 2 and 3; for example, precision 3 and scale 2
            // give 3 - 2 = 1. Any other difference picks 11, 22 and 33; for example, precision 10
            // and scale 2 give 8.
            if (nullable3.GetValueOrDefault() == 1 && nullable3.HasValue)
            {
              num1 = 1M;
              num2 = 2M;
              num3 = 3M;
            }
            else
            {
              num1 = 11M;
              num2 = 22M;
              num3 = 33M;
            }
          }
          source.Add(new WeightedListItem((object) num1, 25));
          source.Add(new WeightedListItem((object) num2, 15));
          source.Add(new WeightedListItem((object) num3, 10));
          break;
        case "TEXT":
        case "TINYTEXT":
        case "MEDIUMTEXT":
        case "LONGTEXT":
          // Binary text types get the same byte-array samples as the BLOB family, and other text
          // types get the letter samples.
          if (this.Container.Resolve<IDgColumnTypeHelper>().IsBinary(dbColumnType))
          {
            this.FillBinaryValues(source);
            break;
          }
          this.FillStringValues(source);
          break;
        case "CHAR":
        case "NCHAR":
        case "VARCHAR":
        case "NVARCHAR":
          this.FillStringValues(source);
          break;
        case "TIME":
          // TIME samples are TimeSpan values, while DATE, DATETIME and TIMESTAMP use DateTime.
          // DATE values stay at midnight, and TIMESTAMP starts at 1985 instead of 1970.
          source.Add(new WeightedListItem((object) new TimeSpan(0, 0, 1), 25));
          source.Add(new WeightedListItem((object) new TimeSpan(7, 7, 7), 15));
          source.Add(new WeightedListItem((object) new TimeSpan(11, 11, 11), 10));
          break;
        case "DATE":
          source.Add(new WeightedListItem((object) new DateTime(1970, 1, 1), 25));
          source.Add(new WeightedListItem((object) new DateTime(2007, 7, 7), 15));
          source.Add(new WeightedListItem((object) new DateTime(2011, 11, 11), 10));
          break;
        case "DATETIME":
          source.Add(new WeightedListItem((object) new DateTime(1970, 1, 1, 0, 0, 1), 25));
          source.Add(new WeightedListItem((object) new DateTime(2007, 7, 7, 7, 7, 7), 15));
          source.Add(new WeightedListItem((object) new DateTime(2011, 11, 11, 11, 11, 11), 10));
          break;
        case "TIMESTAMP":
          source.Add(new WeightedListItem((object) new DateTime(1985, 1, 1, 0, 0, 1), 25));
          source.Add(new WeightedListItem((object) new DateTime(2007, 7, 7, 7, 7, 7), 15));
          source.Add(new WeightedListItem((object) new DateTime(2011, 11, 11, 11, 11, 11), 10));
          break;
        case "YEAR":
          // YEAR samples are boxed ints that hold the year number, not DateTime values.
          source.Add(new WeightedListItem((object) 1985, 25));
          source.Add(new WeightedListItem((object) 1999, 15));
          source.Add(new WeightedListItem((object) 2005, 10));
          break;
        case "TINYBLOB":
        case "MEDIUMBLOB":
        case "BLOB":
        case "LONGBLOB":
        case "BINARY":
        case "VARBINARY":
          this.FillBinaryValues(source);
          break;
        case "LINESTRING":
          // Spatial types get well-known-text strings with weights 20, 15 and 10, instead of the
          // 25, 15 and 10 used elsewhere.
          source.Add(new WeightedListItem((object) "LINESTRING(-1 1, 2 2, 3 3)", 20));
          source.Add(new WeightedListItem((object) "LINESTRING(-5 5, 6 2, 4 4)", 15));
          source.Add(new WeightedListItem((object) "LINESTRING(9 -3, 5 8, 1 2)", 10));
          break;
        case "MULTILINESTRING":
          source.Add(new WeightedListItem((object) "MULTILINESTRING((1 1,2 2,3 3),(4 4,5 5))", 20));
          source.Add(new WeightedListItem((object) "MULTILINESTRING((5 5,4 4,6 6),(2 2,1 1))", 15));
          source.Add(new WeightedListItem((object) "MULTILINESTRING((0 0,6 6,2 2),(1 1,2 2))", 10));
          break;
        case "POINT":
          source.Add(new WeightedListItem((object) "POINT(5 9)", 20));
          source.Add(new WeightedListItem((object) "POINT(8 3)", 15));
          source.Add(new WeightedListItem((object) "POINT(2 1)", 10));
          break;
        case "MULTIPOINT":
          source.Add(new WeightedListItem((object) "MULTIPOINT(0 0, 15 25, 45 65)", 20));
          source.Add(new WeightedListItem((object) "MULTIPOINT(20 5, 10 5, 30 15)", 15));
          source.Add(new WeightedListItem((object) "MULTIPOINT(50 22, 35 35, 5 0)", 10));
          break;
        case "POLYGON":
          source.Add(new WeightedListItem((object) "POLYGON((0 0, 10 0, 0 10, 0 0))", 20));
          source.Add(new WeightedListItem((object) "POLYGON((20 10, 5 10, 0 10, 20 10))", 15));
          source.Add(new WeightedListItem((object) "POLYGON((15 20, 0 0, 30 30, 15 20))", 10));
          break;
        case "MULTIPOLYGON":
          source.Add(new WeightedListItem((object) "MULTIPOLYGON(((2 8, 3 9, 23 89, 56 34, 2 8)))", 20));
          source.Add(new WeightedListItem((object) "MULTIPOLYGON(((3 5, 1 1, 23 89, 10 10, 3 5)))", 15));
          source.Add(new WeightedListItem((object) "MULTIPOLYGON(((9 8, 42 9, 23 42, 2 8, 9 8)))", 10));
          break;
        // GEOMETRY mixes one sample each of POINT, LINESTRING and POLYGON, reusing strings from
        // those cases.
        case "GEOMETRY":
          source.Add(new WeightedListItem((object) "POINT(5 9)", 20));
          source.Add(new WeightedListItem((object) "LINESTRING(9 -3, 5 8, 1 2)", 15));
          source.Add(new WeightedListItem((object) "POLYGON((0 0, 10 0, 0 10, 0 0))", 10));
          break;
        case "GEOMETRYCOLLECTION":
        case "GEOMCOLLECTION":
          source.Add(new WeightedListItem((object) "GEOMETRYCOLLECTION(POINT(1 1),LINESTRING(0 0,1 1,2 2))", 20));
          source.Add(new WeightedListItem((object) "GEOMETRYCOLLECTION(POINT(2 2),LINESTRING(3 3,2 2,1 1))", 15));
          source.Add(new WeightedListItem((object) "GEOMETRYCOLLECTION(POINT(3 3),LINESTRING(4 4,5 5,6 6))", 10));
          break;
      }
      return (IEnumerable<WeightedListItem>) source;
    }

    /// <summary>
    /// Appends the three one-letter string samples to the caller's list instead of returning a new
    /// one, so they land after anything already added. It serves character types and non-binary
    /// text types.
    /// </summary>
    protected void FillStringValues(List<WeightedListItem> values)
    {
      values.Add(new WeightedListItem((object) "A", 25));
      values.Add(new WeightedListItem((object) "B", 15));
      values.Add(new WeightedListItem((object) "C", 10));
    }

    /// <summary>
    /// Appends three single-byte arrays with weights 25, 15 and 10. Each call allocates new arrays,
    /// so lists built by separate calls never share a byte array instance.
    /// </summary>
    protected void FillBinaryValues(List<WeightedListItem> values)
    {
      values.Add(new WeightedListItem((object) new byte[1]
      {
        (byte) 17
      }, 25));
      values.Add(new WeightedListItem((object) new byte[1]
      {
        (byte) 34
      }, 15));
      values.Add(new WeightedListItem((object) new byte[1]
      {
        (byte) 51
      }, 10));
    }
  }
}
