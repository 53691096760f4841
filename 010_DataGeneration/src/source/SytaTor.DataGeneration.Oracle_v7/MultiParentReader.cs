/*
 * Base for readers whose rows may belong to parents of several types. BeforeFetch builds one
 * cursor for each listed parent type that has a collection in the context. Lookups then search one
 * given type, or every type in ascending key order, and take the first match.
 * ReadDataTypeReference turns a row's type columns into a data type reference carrying scale,
 * precision and length.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Repository;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Data;
using yrJN;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal abstract class MultiParentReader : ChildObjectsReader
    {
        /// <summary>
        /// Parent types as given to the constructor; only those with a collection get a cursor.
        /// </summary>
        private DbObjectType[] parentTypes;

        /// <summary>
        /// Kept sorted by type, which fixes the order FindParentInAnyType searches in.
        /// </summary>
        private SortedList<DbObjectType, ModelCursor> parentCursors;

        /// <summary>
        /// There is no single parent type, so the base gets null and AttachToParent registers
        /// models with a null parent type.
        /// </summary>
        protected MultiParentReader(string name, params DbObjectType[] parentTypes) : base(null, name)
        {
            this.parentTypes = parentTypes;
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            parentCursors = new SortedList<DbObjectType, ModelCursor>();
            DbObjectType[] array = parentTypes;
            for (int i = 0; i < array.Length; i++)
            {
                DbObjectType dbObjectType = array[i];
                IDescribeModelCollection collection = Context.GetCollection(this, dbObjectType);
                // A type with no collection is skipped, so later lookups of that type return null.
                if (collection != null)
                {
                    parentCursors.Add(dbObjectType, new ModelCursor(collection, 0));
                }
            }
        }

        protected override IDbObjectModel FindParent(string name)
        {
            // Searches without a schema, so it matches by name alone across all parent types.
            return FindParentInAnyType(null, name);
        }

        protected IDbObjectModel FindParentOfType(DbObjectType type, string schema, string name)
        {
            // Returns null both for a type that has no cursor and for a name that is not found.
            if (!parentCursors.ContainsKey(type) || !TryFindInCollection(parentCursors[type], schema, name, out IDbObjectModel item))
            {
                return null;
            }
            return item;
        }

        protected IDbObjectModel FindParentInAnyType(string schema, string name)
        {
            IEnumerator<KeyValuePair<DbObjectType, ModelCursor>> enumerator = parentCursors.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<DbObjectType, ModelCursor> current = enumerator.Current;
                    // Stops at the first type that has a match, so a name present under two types
                    // resolves to the type that sorts first.
                    if (TryFindInCollection(current.Value, schema, name, out IDbObjectModel result))
                    {
                        return result;
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return null;
        }

        private bool TryFindInCollection(ModelCursor cursor, string schema, string name, out IDbObjectModel model)
        {
            int position = cursor.Position;
            // A null schema means matching by name only; otherwise the model must also lie under
            // that schema.
            model = ((schema == null) ? FindModelByName(cursor.Collection, name, ref position) : FindModelByNameAndParent(cursor.Collection, schema, name, ref position));
            if (model != null)
            {
                cursor.Position = position;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the type name from the given column as it stands, without StripTypeArguments, and
        /// resolves it through the type helper. The helper's callback builds a plain reference
        /// named after the raw value.
        /// </summary>
        protected IDbObjectReference ReadDataTypeReference(IDataReader reader, string columnName)
        {
            string item = reader.GetString(reader.GetOrdinal(columnName));

            IDbObjectReference typeReference = Context.TypeHelper.CreateTypeReference(new List<string>
            {
                item
            }, null, null, (IList<string> names, TextSpan span, DbObjectType type, string description) =>
                new DbObjectReference
                {
                    Name = item,
                    Description = "DataType",
                    Type = type
                });

            
            // When the reference carries no model, none of the size columns are read.
            OracleDataTypeModel oracleDataTypeModel = (OracleDataTypeModel)typeReference.Object;

            if (oracleDataTypeModel != null)
            {
                object value = reader.GetValue(reader.GetOrdinal("DATA_SCALE"));
                // Scale and precision are set only when the column is not NULL, so otherwise they
                // keep their earlier values.
                if (!Convert.IsDBNull(value))
                {
                    oracleDataTypeModel.Scale = new int?(Convert.ToInt32(value));
                }
                value = reader.GetValue(reader.GetOrdinal("DATA_PRECISION"));
                if (!Convert.IsDBNull(value))
                {
                    oracleDataTypeModel.Precision = new int?(Convert.ToInt32(value));
                }
                // On servers numbered 90000 or higher, string types take their length from
                // CHAR_LENGTH. For example, a string column with CHAR_LENGTH 20 gets Length 20. If
                // CHAR_LENGTH is NULL there, the length stays unset and DATA_LENGTH is not
                // consulted.
                if (Context.ServerInfo.ServerVersionNumber >= 90000 && 
                    oracleDataTypeModel.IsString )
                {
                    value = reader.GetValue(reader.GetOrdinal("CHAR_LENGTH"));
                    if (!Convert.IsDBNull(value))
                    {
                        oracleDataTypeModel.Length = new Nullable<int>(reader.GetInt32(reader.GetOrdinal("CHAR_LENGTH")));
                        return typeReference;
                    }
                }
                else
                {
                    // Non-string types, and every type on older servers, take their length from
                    // DATA_LENGTH.
                    value = reader.GetValue(reader.GetOrdinal("DATA_LENGTH"));
                    if (!Convert.IsDBNull(value))
                    {
                        oracleDataTypeModel.Length = new Nullable<int>(reader.GetInt32(reader.GetOrdinal("DATA_LENGTH")));
                    }
                }
            }
            return typeReference;
        }
    }
}
