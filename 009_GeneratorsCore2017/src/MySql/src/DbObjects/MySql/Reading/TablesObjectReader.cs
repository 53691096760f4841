/*
 * Loads MySQL table metadata into MySqlTableModel objects. GetQuery builds either an
 * information_schema query or a SHOW TABLE STATUS statement for one schema, and Read turns each
 * result row into a model attached to the database model. BeforeFetch has to run before Read,
 * because it stores the root database model whose name and UID every row's model uses. Each row's
 * CREATE_OPTIONS text is tokenized with the MySQL lexer and scanned for known option keywords,
 * each followed by an optional equals sign and a value, which overwrite the matching model
 * properties.
 */
using System;
using System.Data;
using System.Globalization;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.LanguageService.Lexer;
using Devart.Shell;

namespace TableObjectModels
{
	/// <summary>
    /// Provides methods to get database schema info about MySQL tables.
    /// </summary>
    internal class TablesObjectReader : DbObjectLoaderBase
    {
		/// <summary>
		/// Token type ids from the MySQL lexer, matched by ParseCreateOptions. An option whose
		/// token type is not listed here falls through the switch and is skipped silently.
		/// </summary>
		private const int IdentifierToken = 13;
		private const int OpEqToken = 74;
		private const int AvgRowLengthToken = 131;
		private const int BlockSizeToken = 167;
		private const int ChecksumToken = 207;
		private const int PageCompressedToken = 245;
		private const int DelayKeyWriteToken = 336;
		private const int EncryptedToken = 381;
		private const int PageEncryptionToken = 382;
		private const int JsonFileNameToken = 436;
		private const int IetfQuotesToken = 526;
		private const int MaxRowsToken = 797;
		private const int MinRowsToken = 833;
		private const int PackKeysToken = 978;
		private const int PageChecksumToken = 980;
		private const int RowFormatToken = 1131;
		private const int StatsAutoRecalcToken = 1317;
		private const int StatsPersistentToken = 1318;
		private const int StatsSamplePagesToken = 1319;
		private const int TableChecksumToken = 1357;
		private const int TableTypeToken = 1361;
		private const int JdbcTableNameToken = 1364;
		private const int TransactionalToken = 1401;

		/// <summary>
		/// Root database model, set by BeforeFetch. Read uses its Name and UID without a null
		/// check, so Read must not be called first.
		/// </summary>
		private IDbObjectModel databaseModel;

		/// <summary>
        /// Initializes a new instance of the TablesObjectReader class.
        /// </summary>
		public TablesObjectReader()
			: base("Tables")
		{ }

		/// <summary>
        /// Returns a query string.
        /// </summary>
        /// <param name="filter">Filter.</param>
        /// <returns>Query string.</returns>
		public override string GetQuery(string filter)
		{
			// The information_schema form joins the collation table to get each table's character
			// set, and it drops rows whose create_options is NULL.
			if (Context.ServerInfo.IsPropertySupported("SupportsInformationSchema"))
			{
				return string.Format(
@"SELECT
  t.TABLE_NAME as name,
  t.ENGINE,
  t.AUTO_INCREMENT,
  t.AVG_ROW_LENGTH,
  t.TABLE_COLLATION as collation,
  t.ROW_FORMAT,
  t.CREATE_TIME,
  t.UPDATE_TIME,
  t.TABLE_COMMENT as comment,
  t.CREATE_OPTIONS,
  ccsa.character_set_name
FROM information_schema.TABLES t,
     information_schema.COLLATION_CHARACTER_SET_APPLICABILITY ccsa
WHERE ccsa.collation_name = t.table_collation AND t.table_schema = '{0}' AND t.create_options IS NOT NULL
ORDER BY t.TABLE_NAME;", EscapeLiteral(filter));
			}

			// Fallback: the schema name is quoted as a backtick identifier with each embedded
			// backtick doubled, so my`db becomes `my``db`.
			return string.Format(
				"SHOW TABLE STATUS FROM `{0}`", filter == null ? null : filter.Replace("`", "``"));
		}

		/// <summary>
		/// Doubles backslashes and single quotes so the value can sit inside a quoted literal;
		/// a'b\c becomes a''b\\c. A null value yields null, which string.Format renders as empty.
		/// </summary>
		private static string EscapeLiteral(string value)
		{
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
		}

		/// <summary>
		/// Prepares the reading operation.
		/// </summary>
		public override void BeforeFetch()
		{
			base.BeforeFetch();
			this.databaseModel = Context.GetRootModel(DbObjectType.Database);
		}

		/// <summary>
        /// Fetches schema objects from the current row from the specified IDataReader object.
        /// </summary>
        /// <param name="dataReader">IDataReader instance.</param>
        public override void Read(IDataReader dataReader)
        {
            var name = new ObjectModelName(Context.NameConverter);
            var model = new MySqlTableModel(name, GetQualifiedName());
            // Name is read before the name parts are filled, because the Table part takes
            // model.Name.
            model.Name = dataReader.GetString(dataReader.GetOrdinal("name"));
            name.Parts.Add("Database", this.databaseModel.Name);
            name.Parts.Add("Table", model.Name);
			model.Engine = dataReader.GetString(dataReader.GetOrdinal("engine"));
			// AUTO_INCREMENT can be NULL; in that case AutoIncrement keeps its default.
			if (!dataReader.IsDBNull(dataReader.GetOrdinal("auto_increment")))
				model.AutoIncrement = dataReader.GetDecimal(dataReader.GetOrdinal("auto_increment"));
			model.AverageRowLength = dataReader.GetDecimal(dataReader.GetOrdinal("avg_row_length"));
			model.Collation = dataReader.GetString(dataReader.GetOrdinal("collation"));
			// Enum.Parse ignores case here and throws if the server returns a row format name that
			// RowFormatType lacks.
			model.RowFormat = (RowFormatType)Enum.Parse(typeof(RowFormatType), dataReader.GetString(dataReader.GetOrdinal("row_format")), true);
			// NULL create or update times become DateTime.MinValue instead of failing the read.
			model.CreateDate = dataReader.ReadNullableField("CREATE_TIME", DateTime.MinValue);
			model.ModifyDate = dataReader.ReadNullableField("UPDATE_TIME", DateTime.MinValue);
			model.Comment = dataReader.GetString(dataReader.GetOrdinal("comment"));
			// Runs after the columns above, so a ROW_FORMAT or AVG_ROW_LENGTH found in the options
			// text overwrites the value just read.
			ParseCreateOptions(model, dataReader.GetString(dataReader.GetOrdinal("create_options")));
			// Only the information_schema query selects character_set_name, so the same check
			// guards reading it.
			if (Context.ServerInfo.IsPropertySupported("SupportsInformationSchema"))
				model.Charset = dataReader.GetString(dataReader.GetOrdinal("character_set_name"));
			model.RootUID = model.ParentUID = this.databaseModel.UID;
			model.Parent = GetObject(this.databaseModel.Name, DbObjectType.Database, null);
			AddObjectToContext(model, null);
		}

		private void ParseCreateOptions(MySqlTableModel tbl, string queryText)
		{
			var tokenProvider = IocContainerExtentions.Resolve<ITokenSourceProvider>(
				ServiceManager.GetContainer(Constants.MySqlProviderId));

			// The lexer for the MySQL provider is resolved from the service container on every
			// call.
			var tokenSource = tokenProvider.GetTokens(queryText, true);
			var converter = IocContainerExtentions.Resolve<ISchemaObjectNameConverter>(
				ServiceManager.GetContainer(Constants.MySqlProviderId));

			while (tokenSource.NextToken() && !tokenSource.CurrentToken.IsEof)
			{
				var token = tokenSource.CurrentToken;
				// A quoted identifier is unquoted and tokenized again, and its first token
				// replaces it, so a quoted option keyword still reaches its case below. If the
				// inner text yields no token, the quoted identifier is kept.
				if (token.Type == IdentifierToken && converter.IsQuoted(token.Text))
				{
					var quotedSource = tokenProvider.GetTokens(converter.ClearQuotes(token.Text), true);
					if (quotedSource.NextToken())
						token = quotedSource.CurrentToken;
				}

				switch (token.Type)
				{
					case IdentifierToken:
						// Any identifier left after unquoting sets IsPartitioned to whether its
						// text is partitioned, ignoring case.
						tbl.IsPartitioned = string.Equals(token.Text, "partitioned", StringComparison.OrdinalIgnoreCase);
						break;
					case MinRowsToken:
						// Example: for min_rows=5 the helper skips the equals token and returns 5,
						// so MinRows becomes 5. Convert.ToUInt32 throws on text that is not a
						// non-negative number.
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.MinRows = Convert.ToUInt32(token.Text, CultureInfo.InvariantCulture);
						break;
					case MaxRowsToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.MaxRows = Convert.ToUInt32(token.Text, CultureInfo.InvariantCulture);
						break;
					case AvgRowLengthToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.AverageRowLength = Convert.ToInt32(token.Text, CultureInfo.InvariantCulture);
						break;
					case RowFormatToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.RowFormat = (RowFormatType)Enum.Parse(typeof(RowFormatType), token.Text.ToUpperInvariant(), true);
						break;
					case PackKeysToken:
						// Flag options count as set only for the exact text 1; any other value,
						// including 0, clears the flag.
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.IsPackKeys = token.Text == "1";
						break;
					case ChecksumToken:
					case TableChecksumToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.IsChecksum = token.Text == "1";
						break;
					case DelayKeyWriteToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.IsDelayKeyWrite = token.Text == "1";
						break;
					case PageChecksumToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.IsPageChecksum = token.Text == "1";
						break;
					case TransactionalToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.IsTransactional = token.Text == "1";
						break;
					case PageCompressedToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.PageCompression = token.Text;
						break;
					case EncryptedToken:
					case PageEncryptionToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.Encrypted = token.Text;
						break;
					case StatsPersistentToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
						{
							int val;
							// TryParse leaves the property unchanged when the value is not a
							// number, unlike the Convert calls in the other cases, which throw.
							if (Int32.TryParse(token.Text, out val))
								tbl.EnablePersistentStatistics = val == 1 ? true : false;
						}
						break;
					case StatsAutoRecalcToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
						{
							int val;
							if (Int32.TryParse(token.Text, out val))
								tbl.AutoRecalculateStatistics = val == 1 ? true : false;
						}
						break;
					case StatsSamplePagesToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.NumberIndexPagesToSample = Convert.ToInt32(token.Text, CultureInfo.InvariantCulture);
						break;
					case TableTypeToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.TableType = token.Text;
						break;
					case JdbcTableNameToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.JdbcTableName = token.Text;
						break;
					case JsonFileNameToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.JsonFileName = token.Text;
						break;
					case BlockSizeToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.BlockSize = Convert.ToInt32(token.Text, CultureInfo.InvariantCulture);
						break;
					case IetfQuotesToken:
						if (ParseCreateOptionsGetNext(tokenSource, out token))
							tbl.IsIetfQuotes = token.Text == "1" || string.Equals(token.Text, "YES", StringComparison.OrdinalIgnoreCase) || string.Equals(token.Text, "ON", StringComparison.OrdinalIgnoreCase) || string.Equals(token.Text, "TRUE", StringComparison.OrdinalIgnoreCase);
						break;
				}
			}
		}

		/// <summary>
		/// Moves to the value after an option keyword and skips one equals token if present, so
		/// pack_keys=1 and pack_keys 1 both yield the 1 token. Returns false with a null token when
		/// the stream ends, and the caller then leaves the property unchanged.
		/// </summary>
		private bool ParseCreateOptionsGetNext(ISqlTokenSource tokenSource, out IToken token)
		{
			if (tokenSource.NextToken())
			{
				token = tokenSource.CurrentToken;
				if (token.Type == OpEqToken)
				{
					if (tokenSource.NextToken())
						token = tokenSource.CurrentToken;
					else
						token = null;
				}
				return token != null;
			}

			token = null;
			return false;
		}
    }
}
