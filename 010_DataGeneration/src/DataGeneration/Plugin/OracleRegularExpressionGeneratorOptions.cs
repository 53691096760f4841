/*
 * Supplies a default regular expression for an Oracle column, chosen by the exact name of its
 * type. Type names with no case here get the base class default.
 */
using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents generator options that used for generation values by regular expression
    /// </summary>
    [Serializable]
    public class OracleRegularExpressionGeneratorOptions : RegularExpressionGeneratorOptions
    {
        public OracleRegularExpressionGeneratorOptions()
        {
        }

        public OracleRegularExpressionGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings)
        { }

        protected override string GetDefaultExpression(DgColumnType dbColumnType)
        {
            string typeName = dbColumnType.Name;

            // The switch uses exact, case-sensitive string matching, so a lower-case name, or one
            // that differs in any character, falls through to the base default.
            switch (typeName)
            {                    
                // BINARY_DOUBLE and BINARY_FLOAT return the same pattern.
                case "BINARY_DOUBLE":
                    return @"[-]?\d{,5}.?\d{1,2}(E[-+]?[0-3]\d)?";              
                case "BINARY_FLOAT":                    
                    return @"[-]?\d{,5}.?\d{1,2}(E[-+]?[0-3]\d)?";
                // All three timestamp variants share one pattern.
                case "TIMESTAMP":
                case "TIMESTAMP WITH TIME ZONE":
                case "TIMESTAMP WITH LOCAL TIME ZONE":
                    return @"(19|20)\d\d-(\D|1[0-2])-(0\D|1\D|2[0-8]) ((\b\d)|(2[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)";
                // Every character and large text type gets the same pattern, whatever the column's
                // declared length.
                case "CLOB":
                case "NCLOB":
                case "LONG":
                case "VARCHAR":
                case "VARCHAR2":
                case "CHAR":
                case "NCHAR":
                case "NVARCHAR2":
                    return @"[0-9A-Z]+";
                case "INTERVAL DAY TO SECOND":
                    return @"-?(0\D|1\D|2[0-8]).((\b\d)|(2[0-3])):[0-5]\d:[0-5]\d((.\d{1,3})?)";
                case "INTERVAL YEAR TO MONTH":
                    return @"[+-]\d\d-(\d|1[0-1])";
                case "DECIMAL":
                case "NUMBER":
                case "FLOAT":
                    return @"-?\D\d{,2}(.\D)?";
                case "INTEGER":
                    return @"-?\D\d*";
                case "XMLTYPE":
                    return @"<xml>(<string>\w{,10}</string>){1,5}</xml>";
                case "DATE":
                    return @"(19|20)\d\d-(\D|1[0-2])-(0\D|1\D|2[0-8])";
                // RAW, LONG RAW and BLOB share one pattern.
                case "RAW":
                case "LONG RAW":
                case "BLOB":
                    return @"(\h{2})+";
            }

            // Reached for any type name not matched above, including unknown or differently cased
            // names.
            return base.GetDefaultExpression(dbColumnType);
        }
    }
}
