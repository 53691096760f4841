/*
 * Turns one column row into an Oracle column model carrying a resolved data type, its scale,
 * precision and length, its type owner, its character semantics and its nullability. It then
 * attaches the column to the parent table or view found by name, and the column is registered only
 * when that parent exists.
 */
using System.Data;
using System.Collections.Generic;
using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.Shell;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal abstract class TypedColumnsReader : SingleParentReader
    {
        internal TypedColumnsReader(DbObjectType dbObjectType, string name)
            : base(dbObjectType, name)
        {
        }

        public override void Read(IDataReader reader)
        {
            string tableName = reader.GetString(reader.GetOrdinal("TABLE_NAME"));
            OracleColumnModel column = new OracleColumnModel(
                new ObjectModelName(Context.NameConverter), GetLocation());
            column.Name = reader.GetString(reader.GetOrdinal("COLUMN_NAME"));
            // The type arguments are stripped before lookup, so "VARCHAR2(30)" is resolved as
            // "VARCHAR2".
            string dataTypeName = StripTypeArguments(reader.GetString(reader.GetOrdinal("DATA_TYPE")));
            IDbObjectReference typeReference = Context.TypeHelper.CreateTypeReference(
                new List<string>
                {
                    dataTypeName
                },
                (IList<string>)null,
                (IList<string>)null,
                (ReferenceCreator)((IList<string> names, TextSpan span, DbObjectType type, string description) =>
                    new DbObjectReference()
                    {
                        Name = dataTypeName,
                        Description = "DataType",
                        Type = type
                    })
            );

            OracleDataTypeModel oracleDataTypeModel = (OracleDataTypeModel)typeReference.Object;
            if (oracleDataTypeModel != null)
            {
                // Scale and precision are copied only when they are not NULL.
                object obj = reader.GetValue(reader.GetOrdinal("DATA_SCALE"));
                if (obj != DBNull.Value)
                {
                    oracleDataTypeModel.Scale = new int?(Convert.ToInt32(obj));
                }
                obj = reader.GetValue(reader.GetOrdinal("DATA_PRECISION"));
                if (obj != DBNull.Value)
                {
                    oracleDataTypeModel.Precision = new int?(Convert.ToInt32(obj));
                }
                // String types take their length from CHAR_LENGTH and every other type from
                // DATA_LENGTH, with no server version check.
                if (oracleDataTypeModel.IsString)
                {
                    oracleDataTypeModel.Length = new int?(reader.GetInt32(reader.GetOrdinal("CHAR_LENGTH")));
                }
                else
                {
                    oracleDataTypeModel.Length = new int?(reader.GetInt32(reader.GetOrdinal("DATA_LENGTH")));
                }
            }

            column.DataType = typeReference;
            column.DataTypeOwner = reader.GetString(reader.GetOrdinal("DATA_TYPE_OWNER"));

            // Character semantics are read only when the server reports support for them. "B", in
            // any case, becomes Byte and any other non-empty value becomes Char. An empty or null
            // value leaves CharUsed unset.
            if (((IPropertyProvider)Context.ServerInfo).IsPropertySupported("SupportsCharLengthSemantics"))
            {
                int ordinal = reader.GetOrdinal("CHAR_USED");
                if (ordinal != -1)
                {
                    string value = reader.GetString(ordinal);
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (string.Compare(value, "B", true) == 0)
                        {
                            column.CharUsed = "Byte";
                        }
                        else
                        {
                            column.CharUsed = "Char";
                        }
                    }
                }
            }
            // Only an exact "Y" counts as nullable.
            column.Nullable = (reader.GetString(reader.GetOrdinal("NULLABLE")) == "Y");
            // Attaching comes last, so the column is registered only after all its fields are
            // filled.
            AttachToParent(column, tableName);
        }
    }
}
