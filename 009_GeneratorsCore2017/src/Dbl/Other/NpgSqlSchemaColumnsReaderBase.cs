/*
 * Provides the shared base for the MySQL column readers. Two factory methods pick a concrete
 * reader from server capability flags, and helpers turn raw column metadata text into a
 * MySqlColumnModel. Each concrete reader's Read calls ParseColumnType on the column type text,
 * then ApplyExtraAttributes on the current row, then AssignParent. ParseColumnType tokenizes text
 * such as DECIMAL(10,2) UNSIGNED and fills precision, scale, length, enum values and flags on the
 * data type model. ApplyExtraAttributes tokenizes the extra text for auto-increment,
 * generated-column storage and on-update-timestamp markers, and EscapeLiteral quotes names put
 * into query filters.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Devart.Common;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.MySql;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Utils;
using SqlLexem = Devart.Common.SqlLexem;
using Devart.Shell;
using Devart.Shell.LanguageService;

namespace DataGeneration.Support
{
    /// <summary>
    /// Represents a base class for table column and view column readers.
    /// </summary>
    internal abstract class ColumnReaderBase : CollectionReaderBase
    {
        /// <summary>
        /// Returns a new instance of <see cref="ColumnReaderBase"/>.
        /// </summary>
        /// <param name="serverInfo">Provides information about a data provider version support.</param>
        /// <param name="type">Identifies information about the type of the object.</param>
        /// <returns></returns>
        public static ColumnReaderBase CreateReaderForType(IServerInformation serverInfo, DbObjectType type)
        {
            // The geometry reader is chosen only when both the information schema and
            // geometry-columns flags are supported; in every other case this type-based factory
            // returns the plain information-schema reader.
            if (serverInfo.IsPropertySupported("SupportsInformationSchema")) {
                if (serverInfo.IsPropertySupported("SupportsGeometryColumnsFromIS"))
                    return new GeometryColumnReader(type);
                return new InformationSchemaColumnReader(type);
            }
            return new InformationSchemaColumnReader(type);
        }

        /// <summary>
        /// Returns a new instance of <see cref="ColumnReaderBase"/>.
        /// </summary>
        /// <param name="serverInfo">Provides information about a data provider version support.</param>
        /// <param name="model">Identifies information about the model.</param>
        /// <returns></returns>
        public static ColumnReaderBase CreateReader(IServerInformation serverInfo, IDbObjectModel model)
        {
            // Same choice as above, but a reader bound to one model can fall back to SHOW FULL
            // COLUMNS, which needs the parent model's full name.
            if (serverInfo.IsPropertySupported("SupportsInformationSchema")) {
                if (serverInfo.IsPropertySupported("SupportsGeometryColumnsFromIS"))
                    return new GeometryColumnReader(model);
                return new InformationSchemaColumnReader(model);
            }
            return new ShowColumnsReader(model);
        }

        /// <summary> Initializes a new instance of the <see cref="ColumnReaderBase"/> class. </summary>
        /// <param name="model">The database object.</param>
        protected ColumnReaderBase(IDbObjectModel model)
            : base(model, string.Format("Columns_{0}", model.Type))
        {
        }

        /// <summary> Initializes a new instance of the <see cref="ColumnReaderBase"/> class. </summary>
        /// <param name="type">The type of the parent objects.</param>
        protected ColumnReaderBase(DbObjectType type)
            : base(type, string.Format("Columns of {0}", type))
        {
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal.
        /// </summary>
        /// <param name="value">The value to escape.</param>
        /// <returns>The escaped value.</returns>
        protected static string EscapeLiteral(string value)
        {
            // A null value passes through as null rather than throwing.
            if (value == null)
                return null;
            // Backslashes and single quotes are doubled, so O'Brien\x becomes O''Brien\\x inside a
            // quoted literal.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Reads the additional column model.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="reader"></param>
        protected void ApplyExtraAttributes(MySqlColumnModel column, IDataReader reader)
        {
            // Both the information-schema and SHOW FULL COLUMNS results expose an extra column; an
            // empty value leaves the column's flags at their defaults.
            string extra = reader.GetString(reader.GetOrdinal("extra"));
            if (String.IsNullOrEmpty(extra))
                return;

            // The extra text is tokenized with the MySQL provider's token source, so keywords are
            // matched by token type rather than by substring.
            ISqlTokenSource tokens = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<ITokenSourceProvider>().GetTokens(extra, true);
            while (tokens.NextToken()) {
                switch (tokens.CurrentToken.Type) {
                    case (int)SqlToken.AUTO_INCREMENT:
                        column.IsAutoIncrement = true;
                        break;
                    case (int)SqlToken.VIRTUAL:
                        column.ComputedValuesStorageType = MySqlComputedValuesStorageType.Virtual;
                        break;
                    case (int)SqlToken.PERSISTENT:
                    case (int)SqlToken.STORED:
                        column.ComputedValuesStorageType = MySqlComputedValuesStorageType.Stored;
                        break;
                    case (int)SqlToken.ON:
                        // The flag is set only when ON, UPDATE and CURRENT_TIMESTAMP follow in
                        // that order; any other token after ON ends this case without setting it.
                        if (tokens.NextToken() && tokens.CurrentToken.Type == (int)SqlToken.UPDATE && tokens.NextToken() && tokens.CurrentToken.Type == (int)SqlToken.CURRENT_TIMESTAMP)
                            column.OnUpdateCurrentTimestamp = true;
                        break;
                    default:
                        break;
                }
            }

            // Any generated column, stored or virtual, is marked virtual and has its default
            // cleared to an empty string; the expression is read only when the server flag is
            // supported and the result set actually has generation_expression.
            if (column.ComputedValuesStorageType != MySqlComputedValuesStorageType.NonComputed) {
                column.IsVirtual = true;
                column.DefaultValue = String.Empty;
                if (Context.ServerInfo.IsPropertySupported("SupportsComputeExpressionFromIS") && reader.HasColumn("generation_expression"))
                    column.ComputeExpression = reader.GetString(reader.GetOrdinal("generation_expression"));
            }
        }

        /// <summary>
        /// Reads the data type.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="columnType"></param>
        protected void ParseColumnType(MySqlColumnModel column, string columnType)
        {
            Lexer lexer = new Lexer(columnType, SqlLexem.Symbols, SqlLexem.Keywords, LexerBehavior.IgnoreWhiteSpaceError | LexerBehavior.AlwaysStringToken | LexerBehavior.ScanUnicode);
            // The decimal separator is cleared before tokenizing; the precision and scale code
            // below expects each number as its own token.
            lexer.DecimalSeparator = string.Empty;
            Token token = lexer.GetNextToken();
            string typeName = token.ToString();
            // The factory callback builds a reference named after the first token; the data type
            // model it holds is what the code below fills in and what column.DataType receives at
            // the end.
            IDbObjectReference reference = Context.TypeHelper.CreateTypeReference(new List<string>() { typeName }, null, null, (names, span, type, description) => {
                return new DbObjectReference() {
                    Name = typeName,
                    Description = "DataType",
                    Type = type
                };
            });
            MySqlDataTypeModel dataType = reference.Object as MySqlDataTypeModel;
            token = lexer.GetNextToken();
            // A bare type name such as TEXT ends here with only the reference assigned.
            if (token.Type != TokenType.EOF) {
                if (token.Id == (int)LexerSpecific.LPAREN) {
                    // For DECIMAL(10,2) UNSIGNED: precision is 10, the next token is a comma
                    // rather than RPAREN so the token after it gives scale 2, and the token is
                    // then RPAREN; the trailing loop skips it and sets IsUnsigned.
                    if (IsNumericType(typeName) || IsTimeType(typeName)) {
                        dataType.Precision = (int?)Convert.ToInt32(lexer.GetNextToken().Value);
                        token = lexer.GetNextToken();
                        // With a single argument such as INT(11), the token after the number is
                        // already RPAREN and scale stays unset.
                        if (token.Id != (int)LexerSpecific.RPAREN) {
                            dataType.Scale = (int?)Convert.ToInt32(lexer.GetNextToken().Value);
                            token = lexer.GetNextToken();
                        }
                    } else if (IsEnumType(typeName)) {
                        List<string> values = new List<string>();
                        // For ENUM('a','b') each pass reads a value token and then the separator,
                        // so the loop collects a and b and stops on RPAREN; EOF also stops it.
                        while (token.Id != (int)LexerSpecific.RPAREN && token.Type != TokenType.EOF) {
                            token = lexer.GetNextToken();
                            values.Add(token.ToString());
                            token = lexer.GetNextToken();
                        }
                        dataType.EnumValues = values;
                    } else {
                        // Any other type with parentheses, such as VARCHAR(255), stores its single
                        // argument as the length.
                        dataType.Length = (int?)Convert.ToInt32(lexer.GetNextToken().Value);
                        token = lexer.GetNextToken();
                    }
                }
                // Remaining keyword tokens set modifier flags; other tokens, including the closing
                // parenthesis, are skipped.
                while (token.Type != TokenType.EOF) {
                    if (token.Type == TokenType.Keyword) {
                        if (token.Value.ToString() == "UNSIGNED")
                            dataType.IsUnsigned = true;
                        else if (token.Value.ToString() == "ZEROFILL")
                            dataType.IsZerofill = true;
                        else if (token.Value.ToString() == "BINARY")
                            dataType.IsBinary = true;
                    }
                    token = lexer.GetNextToken();
                }
            }
            column.DataType = reference;
        }

        /// <summary>
        /// Comparisons are exact and case-sensitive against upper-case names; these types route
        /// their first argument to precision.
        /// </summary>
        bool IsNumericType(string typeName)
        {
            return typeName == "DOUBLE" || typeName == "FLOAT" || typeName == "REAL" || typeName == "DECIMAL" || typeName == "DEC" || typeName == "FIXED" || typeName == "NUMERIC" ||
            typeName == "INT" || typeName == "INTEGER" || typeName == "BIGINT" || typeName == "MEDIUMINT" || typeName == "SMALLINT" || typeName == "TINYINT" || typeName == "BIT";
        }

        /// <summary>
        /// Time types also route their argument, the fractional seconds digits, to precision.
        /// </summary>
        bool IsTimeType(string typeName)
        {
            return typeName == "TIME" || typeName == "DATETIME" || typeName == "TIMESTAMP";
        }

        /// <summary>
        /// ENUM and SET arguments are collected as a list of values rather than numbers.
        /// </summary>
        bool IsEnumType(string typeName)
        {
            return typeName == "ENUM" || typeName == "SET";
        }
    }
}
