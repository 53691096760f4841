/*
 * Base classes for readers that turn the rows of server metadata queries into object models.
 * ServerReaderBase holds a reader name, a context assigned from outside, dependency names, and a
 * per-fetch map from object type to model collection. BeforeFetch must create that map before
 * RegisterModel runs, and AfterFetch hands the same map to the context. Subclasses supply GetQuery
 * and Read, while the shared helpers build object references with their database parent, convert
 * column values and search collections from a starting index. MySqlReaderBase adds server version
 * checks, string-literal escaping and a step that reads a column's data type with its precision,
 * scale and length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;
using Devart.SytaTor;
using Devart.SytaTor.Common.MySql;
using Devart.Shell;

namespace DataGeneration.Support
{
	internal abstract class MySqlReaderBase : ServerReaderBase
	{
		public MySqlReaderBase(string name)
			: base(name)
		{
		}

		/// <summary>
		/// Null stays null. Otherwise backslashes and single quotes are doubled, so the text can
		/// sit inside a single-quoted literal; for example a'b\c becomes a''b\\c.
		/// </summary>
		protected static string EscapeStringLiteral(string value)
		{
			if (value == null)
			{
				return null;
			}
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		protected bool IsVersion56OrLater()
		{
			return Context.ServerInfo.ServerVersionNumber >= 50600;
		}

		/// <summary>
		/// Inclusive comparison against the server's numeric version, so a version equal to the
		/// threshold counts as later.
		/// </summary>
		protected bool IsVersion55Sp29OrLater()
		{
			return Context.ServerInfo.ServerVersionNumber >= 50529;
		}

		/// <summary>
		/// True when the model's string property under key 7 is neither null nor empty.
		/// </summary>
		protected bool HasNonEmptyProperty7()
		{
			return !string.IsNullOrEmpty(Context.Info.Model.Properties.GetProperty<string>((byte)7));
		}

		protected IDbObjectReference CreateTableReference(string database, string name, DbObjectType type, string description = null)
		{
			return (IDbObjectReference)new DbObjectReference()
			{
				Description = description,
				Name = name,
				Location = GetLocation(),
				Type = type,
				Parent = CreateDatabaseObjectReference(database, DbObjectType.Database, (string)null)
			};
		}

		/// <summary>
		/// The roles of the arguments are crossed: "name" becomes the parent TableSource
		/// reference's name, and "parent" becomes the returned reference's own name.
		/// </summary>
		protected IDbObjectReference CreateColumnReference(string database, string name, string parent, DbObjectType type, string description)
		{
			IDbObjectReference parentRef = CreateTableReference(database, name, DbObjectType.TableSource, null);
			return (IDbObjectReference)new DbObjectReference()
			{
				Description = description,
				Name = parent,
				Location = GetLocation(),
				Parent = parentRef,
				Type = type
			};
		}

		/// <summary>
		/// Resolves the type name in colName through the type helper; the creator delegate names
		/// the new reference after that text. The resolved object is then cast to
		/// MySqlDataTypeModel, so the row must also carry numeric_precision, numeric_scale and
		/// character_maximum_length columns. For example, decimal with precision 10 and scale 2
		/// gets Precision 10 and Scale 2, while datetime on a server below 5.6 keeps its precision
		/// unset.
		/// </summary>
		protected IDbObjectReference ReadDataTypeReference(IDataReader reader, string colName)
		{
			string name = reader.GetString(reader.GetOrdinal(colName));
			IDbObjectReference dataType = Context.TypeHelper.CreateTypeReference((IList<string>)new List<string>
			{
				name
			}, null, null, (ReferenceCreator)delegate( IList<string> names,  TextSpan span,  DbObjectType type, string description)
			{
				return (IDbObjectReference)new DbObjectReference()
				{
					Name = name,
					Description = "DataType",
					Type = type
				};
			});
			MySqlDataTypeModel dataTypeModel = (MySqlDataTypeModel)dataType.Object;
			int? precision = default(int?);
			// Exact, case-sensitive name matches; the temporal types take precision from
			// datetime_precision instead of numeric_precision.
			if (dataTypeModel.Name == "time" || dataTypeModel.Name == "date" || dataTypeModel.Name == "datetime" || dataTypeModel.Name == "timestamp" || dataTypeModel.Name == "year")
			{
				if (IsVersion56OrLater())
				{
					precision = ServerReaderBase.ReadValue<int?>(reader, "datetime_precision", null);
				}
			}
			else
			{
				precision = ServerReaderBase.ReadValue<int?>(reader, "numeric_precision", null);
			}
			// Assigns only when the column is non-null, so a null column leaves the model's
			// existing value unchanged.
			if (precision.HasValue)
			{
				dataTypeModel.Precision = new int?(precision.Value);
			}
			int? scale = ServerReaderBase.ReadValue<int?>(reader, "numeric_scale", null);
			if (scale.HasValue)
			{
				dataTypeModel.Scale = new int?(scale.Value);
			}
			int? length = ServerReaderBase.ReadValue<int?>(reader, "character_maximum_length", null);
			if (length.HasValue)
			{
				dataTypeModel.Length = new int?(length.Value);
			}
			return dataType;
		}
	}

	internal abstract class ServerReaderBase : IServerReader
	{
		private string name;
		private IServerReaderContext context;
		/// <summary>
		/// Created lazily by the first AddDependency call.
		/// </summary>
		private List<string> dependencies;
		/// <summary>
		/// Keyed by object type, which may be combined with a flag; replaced by a new empty map on
		/// each BeforeFetch.
		/// </summary>
		private SortedList<DbObjectType, IDescribeModelCollection> collections;

		public abstract string GetQuery(string parameter);

		public abstract void Read(IDataReader reader);

		public ServerReaderBase(string name)
		{
			Name = name;
		}

		public string Name
		{
			get
			{
				return name;
			}
			private set
			{
				name = value;
			}
		}

		public IServerReaderContext Context
		{
			get
			{
				return context;
			}
			set
			{
				context = value;
			}
		}

		protected ILocation GetLocation()
		{
			return Context.Parent.Location;
		}

		protected IPropertiesCache GetPropertiesCache()
		{
			return Context.PropertiesCache;
		}

		public IServerInformation GetServerInformation()
		{
			if (Context == null)
			{
				return null;
			}

			return Context.ServerInfo;
		}

		/// <summary>
		/// Callers get a read-only view of the list, or an empty array when no dependency has been
		/// added.
		/// </summary>
		public IList<string> DependsOn
		{
			get
			{
				if (dependencies != null)
				{
					return dependencies.AsReadOnly();
				}
				return new string[0];
			}
		}

		public void AddDependency(string name)
		{
			if (dependencies == null)
			{
				dependencies = new List<string>();
			}
			dependencies.Add(name);
		}

		/// <summary>
		/// Subclasses that override this must call the base first, or RegisterModel has no map to
		/// add to.
		/// </summary>
		public virtual void BeforeFetch()
		{
			collections = new SortedList<DbObjectType, IDescribeModelCollection>();
		}

		public virtual void AfterFetch()
		{
			Context.SetCollection((IServerReader)this, collections);
		}

		/// <summary>
		/// Adds the model to the context, then files it under its type OR'd with dummyType when one
		/// is given. Flagged models therefore land in a collection separate from plain models of
		/// the same type.
		/// </summary>
		protected void RegisterModel(IDbObjectModel dbObject, DbObjectType dummyType = null)
		{
			Context.AddModel(dbObject);
			DbObjectType type = dbObject.Type;
			if (dummyType != null)
			{
				type |= dummyType;
			}
			IDescribeModelCollection collection = null;
			if (!collections.TryGetValue(type, out collection))
			{
				collection = new ListModelCollection();
				collections.Add(type, collection);
			}
			collection.Add(dbObject);
		}

		/// <summary>
		/// A database parent, named after the context's current database, is attached only when the
		/// type is one of DbObjectType.DatabaseLevelObjects.
		/// </summary>
		protected IDbObjectReference CreateReferenceCore(string name, DbObjectType type, string description, ILocation location)
		{
			DbObjectReference result = new DbObjectReference()
			{
				Description = description,
				Name = name,
				Location = location,
				Type = type
			};
			if (DbObjectType.DatabaseLevelObjects.Contains(type))
			{
				result.Parent = CreateDatabaseObjectReference(Context.GetDatabaseName(), DbObjectType.Database, (string)null);
			}
			return result;
		}

		protected IDbObjectReference CreateDatabaseObjectReference(string name, DbObjectType type, string description = null)
		{
			return CreateReferenceCore(name, type, description, GetLocation());
		}

		/// <summary>
		/// Returns null for a null or empty column, so no reference is created.
		/// </summary>
		protected IDbObjectReference ReadReference(DbObjectType type, string description, IDataReader reader, string colDbName)
		{
			string val = ReadValue<string>(reader, colDbName, null);
			if (string.IsNullOrEmpty(val))
			{
				return null;
			}

			return CreateDatabaseObjectReference(val, type, description);
		}

		/// <summary>
		/// Unlike CreateDatabaseObjectReference, this takes its location from the owner rather than
		/// from the context's parent.
		/// </summary>
		protected IDbObjectReference CreateAndAddReference(IDbObjectModel owner, string name, DbObjectType type, string description)
		{
			if (owner == null)
			{
				throw new BindServerModelsException();
			}
			IDbObjectReference modelRef = CreateReferenceCore(name, type, description, owner.Location);
			owner.AddReference(modelRef);
			return modelRef;
		}

		/// <summary>
		/// Attaches the reference only when the column held a value; the caller receives null
		/// otherwise.
		/// </summary>
		protected IDbObjectReference ReadAndAddReference(IDbObjectModel owner, DbObjectType type, string description, IDataReader reader, string colDbName)
		{
			if (owner == null)
			{
				throw new BindServerModelsException();
			}
			IDbObjectReference modelRef = ReadReference(type, description, reader, colDbName);
			if (modelRef != null)
			{
				owner.AddReference(modelRef);
			}
			return modelRef;
		}

		/// <summary>
		/// DBNull yields defValue. Nullable targets convert to their underlying type, because
		/// Convert.ChangeType cannot target Nullable&lt;T&gt;; for example, a long 6 read as int?
		/// becomes int 6 and is then wrapped. Conversion uses the invariant culture.
		/// </summary>
		protected static T ReadValue<T>(IDataReader reader, string colDbName, T defValue = default(T))
		{
			int colInd = reader.GetOrdinal(colDbName);
			if ((reader.IsDBNull(colInd)))
			{
				return defValue;
			}
			object value = reader.GetValue(colInd);
			Type type = typeof(T);
			Type underlyingType = Nullable.GetUnderlyingType(type);
			if (underlyingType != null)
			{
				type = underlyingType;
			}
			return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Scans forward linearly from index. On a match the found position is written back to
		/// index so a later search can resume there; with no match, index is unchanged and null is
		/// returned.
		/// </summary>
		protected static IDbObjectModel FindModelAt(IDescribeModelCollection collection, ref int index, Predicate<IDbObjectModel> match)
		{
			for (int i = index; i < collection.Count; i++)
			{
				IDbObjectModel model = collection.Get<int>(i);
				if (match.Invoke(model))
				{
					index = i;
					return model;
				}
			}
			return null;
		}

		protected static IDbObjectModel FindModelByName(IDescribeModelCollection collection, string name, ref int index)
		{
			return FindModelAt(collection, ref index, model => model.Name == name);
		}

		protected static IDbObjectModel FindModelByNameAndParent(IDescribeModelCollection collection, string parentName, string name, ref int index)
		{
			// Every model examined must have a non-null Parent, and the grandparent variant also
			// needs Parent.Parent.
			return FindModelAt(collection, ref index, model => model.Name == name && model.Parent.Name == parentName);
		}

		protected static IDbObjectModel FindModelByNameParentAndGrandparent(IDescribeModelCollection collection, string parentOfParentName, string parentName, string name, ref int index)
		{
			return FindModelAt(collection, ref index, model => model.Name == name && model.Parent.Name == parentName && model.Parent.Parent.Name == parentOfParentName);
		}
	}
}
