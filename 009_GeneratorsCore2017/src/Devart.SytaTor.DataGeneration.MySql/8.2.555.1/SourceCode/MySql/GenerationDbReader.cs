/*
 * Exposes records held in an IRecordsCache as a forward-only IDataReader. The nested enumerator
 * yields record numbers 0 to totalRecords - 1. Each Read loads the next record into a shared byte
 * buffer, deserializes every column, and passes each value through a converter chosen per column
 * in the constructor. The results go into a values array, which the typed getters read through
 * Convert. The reader owns the cache and disposes it on Dispose or Close, and the name-based,
 * schema and metadata members throw NotSupportedException, so callers must work by ordinal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.Compare.Cache;

namespace DataGeneration.Support
{
    internal sealed class CacheDataReader : IDataReader, IDisposable, IDataRecord
    {
        private IRecordsCache _cache;
        private IDataSerializer _serializer;
        private IEnumerator<long> _recordNumbers;
        private byte[] _buffer;
        private object[] _values;
        private Func<object, object>[] _converters;
        private bool _isClosed;

        /// <summary>
        /// Counts up from -1. For totalRecords 3, MoveNext yields 0, 1 and 2, then returns false
        /// and keeps returning false.
        /// </summary>
        private sealed class RecordNumberEnumerator : IEnumerator<long>
        {
            private long _lastIndex;
            private long _current;

            public RecordNumberEnumerator(long totalRecords)
            {
                this._current = -1L;
                this._lastIndex = totalRecords - 1L;
            }

            public long Current
            {
                get
                {
                    return this._current;
                }
            }

            public void Dispose()
            {
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return this._current;
                }
            }

            public bool MoveNext()
            {
                if (this._current == this._lastIndex)
                {
                    return false;
                }
                this._current++;
                return true;
            }

            public void Reset()
            {
                this._current = -1L;
            }
        }

        public CacheDataReader(IRecordsCache cache, IDataSerializer dataSerializer, long totalRecords, IDbColumnType[] columnTypes)
        {
            Devart.Guard.ArgumentNotNull(cache, "cache");
            Devart.Guard.ArgumentNotNull(dataSerializer, "dataSerializer");
            Devart.Guard.ArgumentNotNull(columnTypes, "columnTypes");
            // Converters and values are indexed by column position, so the cache layout and the
            // column types must have the same count.
            if (cache.ColumnsInfo.ColumnsCount != columnTypes.Length)
            {
                throw new InvalidOperationException("The count of cache columns doesn't match the count of column types.");
            }
            if (totalRecords < 1L)
            {
                throw new InvalidOperationException("The total records must be greater than zero.");
            }
            this._cache = cache;
            this._serializer = dataSerializer;
            this._recordNumbers = new RecordNumberEnumerator(totalRecords);
            SerializationInfo columnsInfo = this._cache.ColumnsInfo;
            // One buffer of the aligned record length is reused for every record, and the values
            // array is overwritten on each Read.
            this._buffer = new byte[columnsInfo.AlignedRecordLength];
            this._values = new object[columnsInfo.ColumnsCount];
            this._converters = new Func<object, object>[columnsInfo.ColumnsCount];
            for (int i = 0; i < columnTypes.Length; i++)
            {
                IDbColumnType dbColumnType = columnTypes[i];
                string name = dbColumnType.Name;
                // Names are compared ordinally and case-sensitively, so only lowercase "decimal"
                // or "numeric" gets ConvertDecimal. Binary columns whose cache column is not fixed
                // size get ReadBlob, and every other column passes through unchanged.
                if (string.Equals(name, "decimal", StringComparison.Ordinal) || string.Equals(name, "numeric", StringComparison.Ordinal))
                {
                    this._converters[i] = new Func<object, object>(ConvertDecimal);
                }
                else
                {
                    if (dbColumnType.IsBinary && !columnsInfo.Columns[i].IsFixedSize)
                    {
                        this._converters[i] = new Func<object, object>(ReadBlob);
                    }
                    else
                    {
                        this._converters[i] = new Func<object, object>(PassThrough);
                    }
                }
            }
        }

        public void Close()
        {
            this.Dispose();
        }

        public int Depth
        {
            get { return 0; }
        }

        public DataTable GetSchemaTable()
        {
            throw new NotSupportedException();
        }

        public bool IsClosed
        {
            get
            {
                return this._isClosed;
            }
            private set
            {
                this._isClosed = value;
            }
        }

        public bool NextResult()
        {
            throw new NotSupportedException();
        }

        public bool Read()
        {
            if (this._recordNumbers.MoveNext())
            {
                SerializationInfo columnsInfo = this._cache.ColumnsInfo;
                // Reads the record in the Created state, addressed by its zero-based record
                // number.
                this._cache.ReadRecord(ComparisonState.Created, this._recordNumbers.Current, this._buffer, columnsInfo);
                CacheColumnInfo[] columns = columnsInfo.Columns;
                for (int i = 0; i < columns.Length; i++)
                {
                    // The converter at position i receives the value deserialized from that cache
                    // column's own Index.
                    this._values[i] = this._converters[i](this._serializer.Deserialize(this._cache, this._buffer, columnsInfo, columns[i].Index));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// One-based position: 0 before the first Read, 1 after it, and totalRecords after the last
        /// record.
        /// </summary>
        public long CurrentRecordNumber
        {
            get
            {
                return this._recordNumbers.Current + 1L;
            }
        }

        private static object PassThrough(object value)
        {
            return value;
        }

        /// <summary>
        /// Null and DBNull pass through. Any other value must be a boxed decimal, or the unboxing
        /// cast throws. A zero becomes a SqlDecimal zero with precision 1 and scale 1, and every
        /// other value is returned as is.
        /// </summary>
        private static object ConvertDecimal(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
            {
                return value;
            }
            decimal zero = decimal.Zero;
            if (zero.Equals((decimal)value))
            {
                return new System.Data.SqlTypes.SqlDecimal(1, 1, true, 0, 0, 0, 0);
            }
            return value;
        }

        /// <summary>
        /// Turns a blob stream into a byte array of its full Length and closes the stream even if
        /// reading throws. Non-stream values, null included, are returned unchanged.
        /// </summary>
        private static object ReadBlob(object value)
        {
            IBlobStream blobStream = value as IBlobStream;
            if (blobStream == null)
            {
                return value;
            }
            object result;
            try
            {
                byte[] array = new byte[blobStream.Length];
                blobStream.Read(array, 0, array.Length);
                result = array;
            }
            finally
            {
                blobStream.Close();
            }
            return result;
        }

        public int RecordsAffected
        {
            get { return 0; }
        }

        /// <summary>
        /// Runs only once, because IsClosed makes later Close or Dispose calls do nothing.
        /// Afterwards Read and the getters fail, since the fields they use are null.
        /// </summary>
        public void Dispose()
        {
            if (!this.IsClosed)
            {
                ((IDisposable)this._cache).Dispose();
                this._buffer = null;
                this._values = null;
                this._serializer = null;
                this._recordNumbers = null;
                this._converters = null;
                this.IsClosed = true;
            }
        }

        public int FieldCount
        {
            get
            {
                return this._cache.ColumnsInfo.ColumnsCount;
            }
        }

        /// <summary>
        /// Typed getters convert the current value with Convert. A DBNull value makes the numeric,
        /// boolean, char and date getters throw, so callers check IsDBNull first.
        /// </summary>
        public bool GetBoolean(int ordinal)
        {
            return Convert.ToBoolean(this._values[ordinal]);
        }

        public byte GetByte(int ordinal)
        {
            return Convert.ToByte(this._values[ordinal]);
        }

        public long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            throw new NotSupportedException();
        }

        public char GetChar(int ordinal)
        {
            return Convert.ToChar(this._values[ordinal]);
        }

        public long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            throw new NotSupportedException();
        }

        public IDataReader GetData(int ordinal)
        {
            throw new NotSupportedException();
        }

        public string GetDataTypeName(int i)
        {
            throw new NotSupportedException();
        }

        public DateTime GetDateTime(int ordinal)
        {
            return Convert.ToDateTime(this._values[ordinal]);
        }

        public decimal GetDecimal(int ordinal)
        {
            return Convert.ToDecimal(this._values[ordinal]);
        }

        public double GetDouble(int ordinal)
        {
            return Convert.ToDouble(this._values[ordinal]);
        }

        public Type GetFieldType(int ordinal)
        {
            throw new NotSupportedException();
        }

        public float GetFloat(int ordinal)
        {
            return Convert.ToSingle(this._values[ordinal]);
        }

        /// <summary>
        /// Goes through the string form, so both Guid objects and Guid text parse. A null value
        /// becomes an empty string, which Guid.Parse rejects.
        /// </summary>
        public Guid GetGuid(int ordinal)
        {
            return Guid.Parse(Convert.ToString(this._values[ordinal]));
        }

        public short GetInt16(int ordinal)
        {
            return Convert.ToInt16(this._values[ordinal]);
        }

        public int GetInt32(int ordinal)
        {
            return Convert.ToInt32(this._values[ordinal]);
        }

        public long GetInt64(int ordinal)
        {
            return Convert.ToInt64(this._values[ordinal]);
        }

        public string GetName(int i)
        {
            throw new NotSupportedException();
        }

        public int GetOrdinal(string name)
        {
            throw new NotSupportedException();
        }

        public string GetString(int ordinal)
        {
            return Convert.ToString(this._values[ordinal]);
        }

        /// <summary>
        /// Returns the converted value of the current record, which the next Read replaces.
        /// </summary>
        public object GetValue(int ordinal)
        {
            return this._values[ordinal];
        }

        public int GetValues(object[] values)
        {
            // Copies all current values. The target array must hold at least FieldCount elements,
            // or CopyTo throws.
            this._values.CopyTo(values, 0);
            return this._values.Length;
        }

        public bool IsDBNull(int ordinal)
        {
            // Both null and DBNull count as a database null.
            object obj = this._values[ordinal];
            return obj == null || Convert.IsDBNull(obj);
        }

        public object this[string name]
        {
            get { throw new NotSupportedException(); }
        }

        public object this[int i]
        {
            get { return this._values[i]; }
        }
    }
}
