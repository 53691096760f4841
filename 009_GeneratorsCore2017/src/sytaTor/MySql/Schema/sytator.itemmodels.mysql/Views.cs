/*
 * Reads the views of one schema from information_schema.views and registers one view model per
 * row. BeforeFetch captures the root database model, which Read then uses for name parts, parent
 * reference, ids and the server's SQL mode.
 */
using System;
using System.Data;
using System.Text;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;
using Devart.SytaTor;
using Devart.Shell;

namespace DataGeneration.Support
{
	internal class ViewMetadataReader : MySqlReaderBase, IServerReader
	{
		private IDbObjectModel databaseModel;

		public ViewMetadataReader()
			: base("Views")
		{
		}

		/// <summary>
		/// The schema is escaped before being placed inside quotes, and rows come back ordered by
		/// view name. Servers without the information-schema property get an empty query.
		/// </summary>
		public override string GetQuery(string schema)
		{
			if (((IPropertyProvider)Context.ServerInfo).IsPropertySupported("SupportsInformationSchema"))
			{
				return string.Format("SELECT v.table_name\r\n, v.check_option\r\n, v.security_type\r\n, v.definer\r\n, v.view_definition\r\n  FROM information_schema.views AS v \r\n  WHERE table_schema = '{0}'\r\n  ORDER BY v.table_name;", (object)EscapeStringLiteral(schema));
			}
			return string.Empty;
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			databaseModel = (IDbObjectModel)Context.GetRootModel(DbObjectType.Database);
		}

		/// <summary>
		/// The definer becomes a user reference only when it is non-empty. The SQL mode is copied
		/// from the server model, which is the parent of the database model.
		/// </summary>
		public override void Read(IDataReader reader)
		{
			ObjectModelName omn = new ObjectModelName(Context.NameConverter, (IServerInformation)null);
			MySqlViewModel mySqlViewModel = new MySqlViewModel((IObjectModelName)omn, GetLocation());
			((DbObjectModel)mySqlViewModel).Name = reader.GetString(reader.GetOrdinal("table_name"));
			omn.Parts.Add("Database", databaseModel.Name);
			omn.Parts.Add("Table", ((DbObjectModel)mySqlViewModel).Name);
			mySqlViewModel.CheckOptionValue = reader.GetString(reader.GetOrdinal("check_option"));
			mySqlViewModel.Security = this.ParseSecurityMode(reader.GetString(reader.GetOrdinal("security_type")));
			string str = reader.GetString(reader.GetOrdinal("definer"));
			if (!string.IsNullOrEmpty(str))
			{
				mySqlViewModel.Owner = (IDbObjectReference)new DbObjectReference()
				{
					Name = str,
					Type = DbObjectType.User
				};
			}
			MySqlServerModel MySqlServerMode = (MySqlServerModel)databaseModel.Parent.Object;
			mySqlViewModel.SqlMode = MySqlServerMode.SqlMode;
			string str2 = reader.GetString(reader.GetOrdinal("view_definition"));
			// The definition text is stored under cache key 2 rather than held directly on the
			// model.
			Devart.SytaTor.DbObjectModels.DbObjectModelExtensions.SetCachedString((IDbObjectModel)mySqlViewModel, (byte)2, str2, this.GetPropertiesCache());
			((DbObjectModel)mySqlViewModel).RootUID = ((DbObjectModel)mySqlViewModel).ParentUID = databaseModel.UID;
			((DbObjectModel)mySqlViewModel).Parent = this.CreateDatabaseObjectReference(databaseModel.Name, DbObjectType.Database, (string)null);
			this.RegisterModel(mySqlViewModel, (DbObjectType)null);
		}

		/// <summary>
		/// Case-insensitive match on "definer": "DEFINER" maps to Definer, while any other text
		/// maps to Invoker. A null mode throws.
		/// </summary>
		private SqlSecurityMode ParseSecurityMode(string mode)
		{
			if (string.Equals(mode.ToLowerInvariant(), "definer"))
			{
				return SqlSecurityMode.Definer;
			}

			return SqlSecurityMode.Invoker;
		}
	}
}
