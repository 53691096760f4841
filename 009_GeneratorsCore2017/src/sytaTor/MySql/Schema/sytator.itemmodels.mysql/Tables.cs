/*
 * Reads MySQL table metadata into table models that hang under the current database model.
 * GetQuery picks either an information_schema join or SHOW TABLE STATUS, depending on a server
 * property. BeforeFetch must run before Read because it caches the database root model that Read
 * uses for naming and parenting. Read maps each result row to a MySqlTableModel and feeds the
 * row's create-options text to ParseCreateOptions. ParseCreateOptions tokenizes that text and uses
 * TryReadOptionValue to pull the value after each recognized option keyword.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;
using Devart.SytaTor;
using Devart.SytaTor.Common.MySql;
using Devart.SytaTor.MySql;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.LanguageService.Lexer;
using Devart.Shell;
using Devart.Shell.LanguageService;

namespace DataGeneration.Support
{
	internal class TableMetadataReader : MySqlReaderBase, IServerReader
	{
		/// <summary>
		/// Null until BeforeFetch assigns it; Read dereferences it for the name parts, UIDs and
		/// parent reference, so calling Read first throws a NullReferenceException.
		/// </summary>
		private IDbObjectModel databaseModel;

		public TableMetadataReader()
			: base("Tables")
		{
		}

		public override string GetQuery(string schema)
		{
			// The same property check is repeated in Read, because only the information_schema
			// query returns a character_set_name column.
			if (((IPropertyProvider)Context.ServerInfo).IsPropertySupported("SupportsInformationSchema"))
			{
				// The schema is embedded as a quoted string literal, so it goes through
				// EscapeStringLiteral. The aliases name, collation and comment match the column
				// names Read looks up. The join with the collation applicability table supplies
				// the charset, and rows with a null create_options are excluded.
				return string.Format("SELECT\r\n  t.TABLE_NAME as name,\r\n  t.ENGINE,\r\n  t.AUTO_INCREMENT,\r\n  t.AVG_ROW_LENGTH,\r\n  t.TABLE_COLLATION as collation,\r\n  t.ROW_FORMAT,\r\n  t.CREATE_TIME,\r\n  t.UPDATE_TIME,\r\n  t.TABLE_COMMENT as comment,\r\n  t.CREATE_OPTIONS,\r\n  ccsa.character_set_name\r\nFROM information_schema.TABLES t,\r\n     information_schema.COLLATION_CHARACTER_SET_APPLICABILITY ccsa\r\nWHERE ccsa.collation_name = t.table_collation AND t.table_schema = '{0}' AND t.create_options IS NOT NULL\r\nORDER BY t.TABLE_NAME;", (object)EscapeStringLiteral(schema));
			}
			// Here the schema sits inside a backtick-quoted identifier, so backticks are doubled;
			// a schema named a`b becomes `a``b`.
			return string.Format("SHOW TABLE STATUS FROM `{0}`", (object)schema.Replace("`", "``"));
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			databaseModel = (IDbObjectModel)Context.GetRootModel(DbObjectType.Database);
		}

		public override void Read(IDataReader reader)
		{
			// The name parts are filled only after the table name is read, since the Table part
			// needs it.
			ObjectModelName omn = new ObjectModelName(Context.NameConverter, (IServerInformation)null);
			MySqlTableModel mySqlTableModel = new MySqlTableModel((IObjectModelName)omn, GetLocation());
			((DbObjectModel)mySqlTableModel).Name = reader.GetString(reader.GetOrdinal("name"));
			omn.Parts.Add("Database", ((IDbObjectModel)databaseModel).Name);
			omn.Parts.Add("Table", ((DbObjectModel)mySqlTableModel).Name);
			mySqlTableModel.Engine = reader.GetString(reader.GetOrdinal("engine"));
			// A null auto_increment falls back to 0, whereas avg_row_length below is read directly
			// with no fallback.
			mySqlTableModel.AutoIncrement = ServerReaderBase.ReadValue<decimal>(reader, "auto_increment", 0m);
			mySqlTableModel.AverageRowLength = reader.GetDecimal(reader.GetOrdinal("avg_row_length"));
			mySqlTableModel.Collation = reader.GetString(reader.GetOrdinal("collation"));
			// The parse ignores case, and row format text matching no RowFormatType member throws
			// ArgumentException.
			mySqlTableModel.RowFormat = (RowFormatType)Enum.Parse(typeof(RowFormatType), reader.GetString(reader.GetOrdinal("row_format")), true);
			// Missing create or update times become DateTime.MinValue instead of failing.
			mySqlTableModel.CreateDate = ServerReaderBase.ReadValue<DateTime>(reader, "CREATE_TIME", DateTime.MinValue);
			mySqlTableModel.ModifyDate = ServerReaderBase.ReadValue<DateTime>(reader, "UPDATE_TIME", DateTime.MinValue);
			mySqlTableModel.Comment = reader.GetString(reader.GetOrdinal("comment"));
			// Options run after the direct columns, so a ROW_FORMAT or AVG_ROW_LENGTH found in
			// create_options overwrites the value set above.
			this.ParseCreateOptions(mySqlTableModel, reader.GetString(reader.GetOrdinal("create_options")));
			if (((IPropertyProvider)Context.ServerInfo).IsPropertySupported("SupportsInformationSchema"))
			{
				mySqlTableModel.Charset = reader.GetString(reader.GetOrdinal("character_set_name"));
			}
			((DbObjectModel)mySqlTableModel).RootUID = ((DbObjectModel)mySqlTableModel).ParentUID = ((IDbObjectModel)databaseModel).UID;
			((DbObjectModel)mySqlTableModel).Parent = this.CreateDatabaseObjectReference(((IDbObjectModel)databaseModel).Name, DbObjectType.Database, (string)null);
			// Registration comes last, once the name, UIDs and parent reference are all set.
			this.RegisterModel(mySqlTableModel, (DbObjectType)null);
		}

		private void ParseCreateOptions(MySqlTableModel modelOptions, string definition)
		{
			// Both the tokenizer and the name converter come from the MySQL provider container.
			ITokenSourceProvider tokenSourceProvider = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<ITokenSourceProvider>();
			ISqlTokenSource tks = tokenSourceProvider.GetTokens(definition, true);
			ISchemaObjectNameConverter objConverter = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<ISchemaObjectNameConverter>();
			// Stops when the source runs out or yields its EOF token. Option handlers advance this
			// same source through TryReadOptionValue, so a consumed value token is never revisited
			// as a keyword.
			while (tks.NextToken() && !tks.CurrentToken.IsEof)
			{
				IToken token = tks.CurrentToken;
				// A quoted token of type 13 is stripped of its quotes and re-tokenized. Only the
				// first resulting token replaces the current one, so a quoted keyword is then
				// matched like the bare keyword.
				if (((ICodeToken)token).Type == 13 && objConverter.IsQuoted(((ICodeToken)token).Text))
				{
					ISqlTokenSource sqlTokenSource = tokenSourceProvider.GetTokens(objConverter.ClearQuotes(((ICodeToken)token).Text), true);
					if (sqlTokenSource.NextToken())
					{
						token = sqlTokenSource.CurrentToken;
					}
				}

				switch (((ICodeToken)token).Type)
				{
					case (int)SqlToken.IDENTIFIER:
						{
							// Every identifier reassigns this flag, so a later identifier other
							// than partitioned resets it to false.
							modelOptions.IsPartitioned = string.Equals(((ICodeToken)token).Text, "partitioned", StringComparison.OrdinalIgnoreCase);
							break;
						}
					case (int)SqlToken.MIN_ROWS:
						{
							// Convert.ToUInt32 throws on non-numeric, negative or out-of-range
							// text rather than skipping the option.
							if (this.TryReadOptionValue(tks, out IToken valueToken0))
								modelOptions.MinRows = Convert.ToUInt32(((ICodeToken)valueToken0).Text, CultureInfo.InvariantCulture);
							break;
						}
					case (int)SqlToken.MAX_ROWS:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken1))
								modelOptions.MaxRows = Convert.ToUInt32(((ICodeToken)valueToken1).Text, CultureInfo.InvariantCulture);
							break;
						}
					case (int)SqlToken.AVG_ROW_LENGTH:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken2))
								modelOptions.AverageRowLength = Convert.ToInt32(((ICodeToken)valueToken2).Text, CultureInfo.InvariantCulture);
							break;
						}
					case (int)SqlToken.ROW_FORMAT:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken3))
								modelOptions.RowFormat = (RowFormatType)Enum.Parse(typeof(RowFormatType), ((ICodeToken)valueToken3).Text.ToUpperInvariant(), true);
							break;
						}
					case (int)SqlToken.PACK_KEYS:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken4))
								modelOptions.IsPackKeys = new bool?(((ICodeToken)valueToken4).Text == "1");
							break;
						}
					case (int)SqlToken.CHECKSUM:
					// Both checksum keywords feed the same property.
					case (int)SqlToken.TABLE_CHECKSUM:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken5))
								modelOptions.IsChecksum = (((ICodeToken)valueToken5).Text == "1");
							break;
						}
					case (int)SqlToken.DELAY_KEY_WRITE:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken6))
								modelOptions.IsDelayKeyWrite = (((ICodeToken)valueToken6).Text == "1");
							break;
						}
					case (int)SqlToken.PAGE_CHECKSUM:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken7))
								modelOptions.IsPageChecksum = (((ICodeToken)valueToken7).Text == "1");
							break;
						}
					case (int)SqlToken.TRANSACTIONAL:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken8))
								modelOptions.IsTransactional = (((ICodeToken)valueToken8).Text == "1");
							break;
						}
					case (int)SqlToken.COMPRESSION:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken9))
								modelOptions.PageCompression = ((ICodeToken)valueToken9).Text;
							break;
						}
					case (int)SqlToken.ENCRYPTED:
					case (int)SqlToken.ENCRYPTION:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken10))
								modelOptions.Encrypted = MySqlCommonUtils.ParseBool(((ICodeToken)valueToken10).Text, (ISchemaObjectNameConverter)null);
							break;
						}
					case (int)SqlToken.STATS_PERSISTENT:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken11))
							{
								int numVal;
								// TryParse leaves the property unchanged on text like DEFAULT; a
								// parsed 1 gives true, and any other number, such as 0, gives
								// false.
								if (int.TryParse(((ICodeToken)valueToken11).Text, out numVal))
									modelOptions.EnablePersistentStatistics = new bool?(numVal == 1);
							}

							break;
						}
					case (int)SqlToken.STATS_AUTO_RECALC:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken12))
							{
								int numVal;
								if (int.TryParse(((ICodeToken)valueToken12).Text, out numVal))
									modelOptions.AutoRecalculateStatistics = new bool?(numVal == 1);
							}

							break;
						}
					case (int)SqlToken.STATS_SAMPLE_PAGES:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken13))
								modelOptions.NumberIndexPagesToSample = new int?(Convert.ToInt32(((ICodeToken)valueToken13).Text, CultureInfo.InvariantCulture));
							break;
						}
					case (int)SqlToken.TABLE_TYPE:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken14))
								modelOptions.TableType = ((ICodeToken)valueToken14).Text;
							break;
						}
					case (int)SqlToken.TABNAME:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken15))
								modelOptions.JdbcTableName = ((ICodeToken)valueToken15).Text;
							break;
						}
					case (int)SqlToken.FILE_NAME:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken16))
								modelOptions.JsonFileName = ((ICodeToken)valueToken16).Text;
							break;
						}
					case (int)SqlToken.BLOCK_SIZE:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken17))
								modelOptions.BlockSize = new int?(Convert.ToInt32(((ICodeToken)valueToken17).Text, CultureInfo.InvariantCulture));
							break;
						}
					case (int)SqlToken.IETF_QUOTES:
						{
							if (this.TryReadOptionValue(tks, out IToken valueToken18))
							{
								string ietfQuotes = ((ICodeToken)valueToken18).Text;
								// Any case of 1, YES, ON or TRUE counts as true, and every other
								// value sets false.
								modelOptions.IsIetfQuotes = ietfQuotes == "1" || string.Equals(ietfQuotes, "YES", StringComparison.OrdinalIgnoreCase) || string.Equals(ietfQuotes, "ON", StringComparison.OrdinalIgnoreCase) || string.Equals(ietfQuotes, "TRUE", StringComparison.OrdinalIgnoreCase);
							}
							break;
						}
				}
			}
		}

		/// <summary>
		/// Consumes the token after an option keyword. If that token has type 80, it is skipped and
		/// the next one is returned. So keyword, type-80 token, 100 yields 100, and keyword, 100
		/// yields 100 as well.
		/// </summary>
		private bool TryReadOptionValue(ISqlTokenSource tks, out IToken token)
		{
			if (tks.NextToken())
			{
				token = tks.CurrentToken;
				if (((ICodeToken)token).Type == 80)
				{
					if (tks.NextToken())
					{
						token = tks.CurrentToken;
					}
					else
					{
						// The stream ended right after the type-80 token, so there is no value and
						// the caller leaves the option untouched.
						token = null;
					}
				}

				return token != null;
			}
			// Nothing follows the keyword, so the out value is null and the method returns false.
			token = (IToken)null;
			return false;
		}
	}
}
