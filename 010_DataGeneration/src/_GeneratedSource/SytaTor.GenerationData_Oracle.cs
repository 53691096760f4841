/*
 * Supplies Oracle-specific pieces for data generation: lexer tables that extend the shared SQL
 * symbol and keyword tables, a dialog that collects a directory alias and path, a directory model
 * with a loader that reads it from SYS.ALL_DIRECTORIES inside an async operation, and an abstract
 * base for server readers. The lexeme tables are built once in a static constructor and exposed
 * through public static fields. The loader starts each run with a new list, opens the connection
 * if needed, and adds one OracleDbDirectory per result row. Server readers go through BeforeFetch,
 * then Read, then AfterFetch. During Read, Store fills a cache keyed by object type, and
 * AfterFetch hands that cache to the shared context.
 */
using System;

namespace Devart.SytaTor.DataGeneration.Oracle {
using System.Collections;

/// <summary>
/// Holds tables of symbols and keywords.
/// </summary>
internal class OracleSqlLexem {
	/// <summary>
	/// Hashtable of symbols
	/// </summary>
	public static Hashtable Symbols;

	/// <summary>
	/// Hashtable of keywords
	/// </summary>
	public static Hashtable Keywords;

	/// <summary>
	/// Fills the symbol and keyword tables.
	/// </summary>
	static OracleSqlLexem() {
		// The Hashtable copy constructor copies the shared entries into a new table, so the Oracle
		// additions below do not change the shared tables. The new tables use the default
		// comparer, so lookups are case-sensitive and only upper-case text matches these keys.
		Symbols = new Hashtable(Devart.SytaTor.Utils.SqlLexem.Symbols);
		// Hashtable.Add throws ArgumentException when the key is already present. If the shared
		// keyword table already holds any key added below, the static constructor fails and the
		// type cannot be used.
		Keywords = new Hashtable(Devart.SytaTor.Utils.SqlLexem.Keywords);

		// Symbols and keywords are separate tables, so each id only has meaning within the table
		// it was found in.
		Symbols.Add("@", 3005);
		Symbols.Add("@@", 5016);

		Keywords.Add("SYSDATE", 3001);
		Keywords.Add("USER", 3002);
		Keywords.Add("SYSTIMESTAMP", 3003);
		Keywords.Add("UID", 3004);
		Keywords.Add("START", 3005);
		Keywords.Add("CONNECT", 3006);
		Keywords.Add("TRIGGER", 3007);
		Keywords.Add("CREATE", 3008);
		Keywords.Add("REPLACE", 3009);
		Keywords.Add("WITH", 3010);
		Keywords.Add("TABLE", 3011);
		Keywords.Add("ALTER", 3012);
		Keywords.Add("PROCEDURE", 3013);
		Keywords.Add("FUNCTION", 3014);
		Keywords.Add("PACKAGE", 3015);
		Keywords.Add("BODY", 3016);
		Keywords.Add("TYPE", 3017);
		Keywords.Add("COMMENT", 3022);
		// Several words share one id, such as 3019 here and 3018 below. A lookup therefore tells
		// the caller only which group a word belongs to, not which word it was.
		Keywords.Add("DELETE", 3019);
		Keywords.Add("INSERT", 3019);
		Keywords.Add("UPDATE", 3019);
		Keywords.Add("OF", 3019);
		Keywords.Add("FOLLOWS", 3019);
		Keywords.Add("ABORT", 3018);
		Keywords.Add("AGGREGATE", 3018);
		Keywords.Add("ARRAY", 3018);
		Keywords.Add("ARRAYLEN", 3018);
		Keywords.Add("ASSERT", 3018);
		Keywords.Add("ASSIGN", 3018);
		Keywords.Add("AUTHID", 3018);
		Keywords.Add("AUTHORIZATION", 3018);
		Keywords.Add("AUTONOMOUS_TRANSACTION", 3018);
		Keywords.Add("AVG", 3018);
		Keywords.Add("BASE_TABLE", 3018);
		Keywords.Add("BEGIN", 3018);
		Keywords.Add("BINARY_INTEGER", 3018);
		Keywords.Add("BOOLEAN", 3018);
		Keywords.Add("CASE", 3018);
		Keywords.Add("CHAR_BASE", 3018);
		Keywords.Add("CLOSE", 3018);
		Keywords.Add("CLUSTERS", 3018);
		Keywords.Add("COLAUTH", 3018);
		Keywords.Add("COLUMNS", 3018);
		Keywords.Add("CONSTANT", 3018);
		Keywords.Add("CONTEXT", 3018);
		Keywords.Add("CRASH", 3018);
		Keywords.Add("CURRVAL", 3018);
		Keywords.Add("CURSOR", 3018);
		Keywords.Add("DATA_BASE", 3018);
		Keywords.Add("DBA", 3018);
		Keywords.Add("DEBUGOFF", 3018);
		Keywords.Add("DEBUGON", 3018);
		Keywords.Add("DECLARE", 3018);
		Keywords.Add("DEFINER", 3018);
		Keywords.Add("DEFINITION", 3018);
		Keywords.Add("DEFINTION", 3018);
		Keywords.Add("DELAY", 3018);
		Keywords.Add("DELTA", 3018);
		Keywords.Add("DIGITS", 3018);
		Keywords.Add("DISPOSE", 3018);
		Keywords.Add("DO", 3018);
		Keywords.Add("ELSE", 3018);
		Keywords.Add("ELSIF", 3018);
		Keywords.Add("END", 3018);
		Keywords.Add("ENTRY", 3018);
		Keywords.Add("EXCEPTION", 3018);
		Keywords.Add("EXCEPTION_INIT", 3018);
		Keywords.Add("EXIT", 3018);
		Keywords.Add("EXTEND", 3018);
		Keywords.Add("EXTERNAL", 3018);
		Keywords.Add("FALSE", 3018);
		Keywords.Add("FETCH", 3018);
		Keywords.Add("FIRST", 3018);
		Keywords.Add("FORALL", 3018);
		Keywords.Add("FORM", 3018);
		Keywords.Add("GENERIC", 3018);
		Keywords.Add("GOTO", 3018);
		Keywords.Add("IF", 3018);
		Keywords.Add("INDICATOR", 3018);
		Keywords.Add("INTERFACE", 3018);
		Keywords.Add("LAST", 3018);
		Keywords.Add("LIMITED", 3018);
		Keywords.Add("LOOP", 3018);
		Keywords.Add("MEMBER", 3018);
		Keywords.Add("MERGE", 3018);
		Keywords.Add("MLSLABEL", 3018);
		Keywords.Add("NATURAL", 3018);
		Keywords.Add("NATURALN", 3018);
		Keywords.Add("NEW", 3018);
		Keywords.Add("NEXTVAL", 3018);
		Keywords.Add("NOCOPY", 3018);
		Keywords.Add("NUMBER_BASE", 3018);
		Keywords.Add("OPEN", 3018);
		Keywords.Add("OTHERS", 3018);
		Keywords.Add("OUT", 3018);
		Keywords.Add("PARALLEL_ENABLE", 3018);
		Keywords.Add("PIPELINED", 3018);
		Keywords.Add("PLS_INTEGER", 3018);
		Keywords.Add("POSITIVE", 3018);
		Keywords.Add("POSITIVEN", 3018);
		Keywords.Add("PRAGMA", 3018);
		Keywords.Add("RAISE", 3018);
		Keywords.Add("RANGE", 3018);
		Keywords.Add("RECORD", 3018);
		Keywords.Add("RELEASE", 3018);
		Keywords.Add("REM", 3018);
		Keywords.Add("REMR", 3018);
		Keywords.Add("RESTRICT_REFERENCES", 3018);
		Keywords.Add("RETURN", 3018);
		Keywords.Add("REVERSE", 3018);
		Keywords.Add("ROWTYPE", 3018);
		Keywords.Add("RUN", 3018);
		Keywords.Add("SAVEPOINT", 3018);
		Keywords.Add("SCHEMA", 3018);
		Keywords.Add("SEPARATE", 3018);
		Keywords.Add("SEPERATE", 3018);
		Keywords.Add("SERIALLY_REUSABLE", 3018);
		Keywords.Add("SIGNTYPE", 3018);
		Keywords.Add("SPACE", 3018);
		Keywords.Add("SQL", 3018);
		Keywords.Add("SQLCODE", 3018);
		Keywords.Add("SQLERRM", 3018);
		Keywords.Add("STATEMENT", 3018);
		Keywords.Add("STDDEV", 3018);
		Keywords.Add("SUBTYPE", 3018);
		Keywords.Add("TABAUTH", 3018);
		Keywords.Add("TASK", 3018);
		Keywords.Add("TERMINATE", 3018);
		Keywords.Add("THEN", 3018);
		Keywords.Add("TO", 3018);
		Keywords.Add("TRUE", 3018);
		Keywords.Add("USE", 3018);
		Keywords.Add("VARIANCE", 3018);
		Keywords.Add("VIEWS", 3018);
		Keywords.Add("WHEN", 3018);
		Keywords.Add("WHILE", 3018);
		Keywords.Add("WORK", 3018);
		Keywords.Add("CHAR", 5003);
		Keywords.Add("NCHAR", 5004);
		Keywords.Add("VARCHAR2", 5005);
		Keywords.Add("NVARCHAR2", 5006);
		Keywords.Add("BYTE", 5001);
		Keywords.Add("CLOB", 5007);
		Keywords.Add("NCLOB", 5008);
		Keywords.Add("NUMBER", 5002);
		Keywords.Add("FLOAT", 5014);
		Keywords.Add("NUM", 5012);
		Keywords.Add("DATE", 5013);
		Keywords.Add("BINARY_FLOAT", 5009);
		Keywords.Add("BINARY_DOUBLE", 5010);
		Keywords.Add("REFCURSOR", 5011);
		Keywords.Add("RAW", 5015);
		Keywords.Add("LONG", 5016);
		Keywords.Add("TIMESTAMP", 5017);
		// Short and long spellings map to the same id (DESCRIBE and DESC, EXECUTE and EXEC, DEFINE
		// and DEF), so a lookup cannot tell which spelling was used.
		Keywords.Add("DESCRIBE", 5012);
		Keywords.Add("DESC", 5012);
		Keywords.Add("PROMPT", 5013);
		Keywords.Add("PRO", 5013);
		Keywords.Add("VARIABLE", 5014);
		Keywords.Add("EXECUTE", 5015);
		Keywords.Add("EXEC", 5015);
		Keywords.Add("STA", 3005);
		Keywords.Add("DEFINE", 5017);
		Keywords.Add("DEF", 5017);
		Keywords.Add("UNDEFINE", 5018);
		Keywords.Add("UNDEF", 5018);
		Keywords.Add("ACCEPT", 5019);
		Keywords.Add("ACC", 5019);
		Keywords.Add("FORMAT", 5020);
		Keywords.Add("FOR", 5020);
		Keywords.Add("DEFAULT", 5021);
		Keywords.Add("HIDE", 5023);
		Keywords.Add("NOPROMPT", 5022);
		Keywords.Add("NOPR", 5022);
		Keywords.Add("SYSDBA", 3020);
		Keywords.Add("SYSOPER", 3021);
	}
}
}

namespace Devart.SytaTor.DataGeneration.Oracle {
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Devart.Shell;
using Devart.Shell.Controls;

using Devart.SytaTor.Oracle;

/// <summary>
/// Modal dialog that asks for a directory alias and a path. After OK, it exposes both values,
/// trimmed, through Directory and DirectoryPath.
/// </summary>
internal sealed class NewOracleDirectoryForm : SizeableDialog {

	#region property Directory

	/// <summary>
	/// Set in OnClosing from the alias box after trimming. It stays null until the user confirms
	/// with OK.
	/// </summary>
	private string directory;

	public string Directory {
		get {
			return directory;
		}
		set {
			directory = value;
		}
	}

	#endregion

	#region property DirectoryPath

	/// <summary>
	/// Set in OnClosing from the path box after trimming, in the same step as the alias.
	/// </summary>
	private string directoryPath;

	public string DirectoryPath {
		get {
			return directoryPath;
		}
		set {
			directoryPath = value;
		}
	}

	#endregion

	private LabelControl lbAlias;
	private TextEdit edAlias;
	private TextEdit ebPath;
	private SimpleButton btCancel;
	private SimpleButton btOK;
	private LabelControl lbDirectory;

	/// <summary>
	/// LocalizeComponent must run after InitializeComponent, because it replaces the designer
	/// captions on controls that have to exist by then.
	/// </summary>
	public NewOracleDirectoryForm() {
		InitializeComponent();

		LocalizeComponent();
		// Both properties are still null at this point, so both text boxes start empty. Values
		// assigned to the properties after construction are not shown in the boxes.
		edAlias.Text = (Directory ?? string.Empty);
		ebPath.Text = (DirectoryPath ?? string.Empty);
	}

	/// <summary>
	/// Checks the input only when closing with OK. Cancel, or closing the window, skips the checks.
	/// </summary>
	protected override void OnClosing(CancelEventArgs e) {
		if(DialogResult == DialogResult.OK) {
			// The trimmed values are written to the properties before the checks, so the
			// properties hold them even when closing is refused.
			Directory = edAlias.Text.Trim();
			DirectoryPath = ebPath.Text.Trim();

			// The alias is checked first, so when both fields are empty only the alias warning
			// appears and the alias box gets focus.
			if(string.IsNullOrEmpty(Directory)) {
				// Setting Cancel keeps the dialog open. The early return skips base.OnClosing, so
				// Closing handlers do not run for a refused attempt.
				e.Cancel = true;
				ServiceManager.Messages.ShowWarning(this, OracleCompareSR.EmptyDirectoryAlias);
				edAlias.Focus();
				edAlias.SelectAll();
				return;
			}

			if(string.IsNullOrEmpty(DirectoryPath)) {
				e.Cancel = true;
				ServiceManager.Messages.ShowWarning(this, OracleCompareSR.EmptyDirectoryPath);
				ebPath.Focus();
				ebPath.SelectAll();
				return;
			}
		}

		// Reached on OK with both fields filled, and on any close that is not OK.
		base.OnClosing(e);
	}

	private void InitializeComponent() {
		lbAlias = new LabelControl();
		edAlias = new TextEdit();
		lbDirectory = new LabelControl();
		ebPath = new TextEdit();
		btCancel = new SimpleButton();
		btOK = new SimpleButton();
		SuspendLayout();
		// 
		// lbAlias
		// 
		lbAlias.AutoSizeMode = LabelAutoSizeMode.Vertical;
		lbAlias.Location = new Point(13, 13);
		lbAlias.Name = "lbAlias";
		lbAlias.TabIndex = 0;
		lbAlias.Text = "Directory &alias:";
		// 
		// edAlias
		// 
		edAlias.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		edAlias.Location = new Point(13, 30);
		edAlias.Name = "edAlias";
		edAlias.Size = new Size(267, 20);
		edAlias.TabIndex = 1;
		// 
		// lbDirectory
		// 
		lbDirectory.AutoSizeMode = LabelAutoSizeMode.Vertical;
		lbDirectory.Location = new Point(13, 55);
		lbDirectory.Name = "lbDirectory";
		lbDirectory.TabIndex = 2;
		lbDirectory.Text = "Directory &path:";
		// 
		// ebPath
		// 
		ebPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		ebPath.Location = new Point(13, 72);
		ebPath.Name = "ebPath";
		ebPath.Size = new Size(267, 20);
		ebPath.TabIndex = 3;
		// 
		// btCancel
		// 
		btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		btCancel.Location = new Point(205, 108);
		btCancel.Name = "btCancel";
		btCancel.Size = new Size(75, 23);
		btCancel.TabIndex = 5;
		btCancel.Text = "&Cancel";
		// 
		// btOK
		// 
		btOK.Location = new Point(124, 108);
		btOK.Name = "btOK";
		btOK.Size = new Size(75, 23);
		btOK.TabIndex = 4;
		btOK.Text = "&OK";
		btOK.Click += btOK_Click;
		// 
		// NewOracleDirectoryForm
		// 
		AcceptButton = btOK;
		CancelButton = btCancel;
		ClientSize = new Size(292, 141);
		Controls.Add(btOK);
		Controls.Add(btCancel);
		Controls.Add(ebPath);
		Controls.Add(lbDirectory);
		Controls.Add(edAlias);
		Controls.Add(lbAlias);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "NewOracleDirectoryForm";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Create new directory";
		ResumeLayout(false);
		PerformLayout();
	}

	/// <summary>
	/// Replaces the English designer captions with resource strings. It runs after
	/// InitializeComponent, which would otherwise overwrite them.
	/// </summary>
	private void LocalizeComponent() {
		lbAlias.Text = OracleCompareRes.NewOracleDirectoryForm_lbAlias_Text;
		lbDirectory.Text = OracleCompareRes.NewOracleDirectoryForm_lbDirectory_Text;
		btCancel.Text = OracleCompareRes.NewOracleDirectoryForm_btCancel_Text;
		btOK.Text = OracleCompareRes.NewOracleDirectoryForm_btOK_Text;
		Text = OracleCompareRes.NewOracleDirectoryForm_this_Text;
	}

	/// <summary>
	/// Setting DialogResult on a modal form starts closing it, and that close goes through the
	/// checks in OnClosing.
	/// </summary>
	private void btOK_Click(object sender, EventArgs e) {
		DialogResult = DialogResult.OK;
	}
}
}

namespace Devart.SytaTor.DataGeneration.Oracle {
using System;
using System.Globalization;
using Devart.Shell;
using Devart.SytaTor.Oracle;

#region class OracleDbDirectory

/// <summary>
/// One server directory: its alias name and its file-system path, as read by
/// OracleDirectoriesLoader.
/// </summary>
internal sealed class OracleDbDirectory {
	#region Name property

	private string name;

	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}

	#endregion

	#region Path property

	private string path;

	public string Path {
		get {
			return path;
		}
		set {
			path = value;
		}
	}

	#endregion

	/// <summary>
	/// Shows the name with the path in parentheses when there is one. Examples: Name "DATA", Path
	/// "/tmp" gives "DATA (/tmp)". Path null gives "DATA". Path "" also gives "DATA". Both null
	/// gives "".
	/// </summary>
	public override string ToString() {
		if(Path == null)
			return Name ?? string.Empty;

		System.Text.StringBuilder builder = new System.Text.StringBuilder();

		if(Name != null)
			builder.Append(Name);

		if(!string.IsNullOrEmpty(Path))
			builder.Append(" (").Append(Path).Append(')');

		return builder.ToString();
	}
}
#endregion

/// <summary>
/// Async operation that lists the server directories visible to the connected user. The result is
/// read from Directories after the operation runs.
/// </summary>
internal sealed class OracleDirectoriesLoader : Devart.Shell.Common.AsyncOperation.AsyncOperation {
	private Devart.SytaTor.IDataConnectionSupport connectionSupport;
	private System.Collections.Generic.List<OracleDbDirectory> directories;

	/// <summary>
	/// The base receives the shared synchronization object; a null connection is rejected at once.
	/// </summary>
	public OracleDirectoriesLoader(Devart.SytaTor.IDataConnectionSupport connectionSupport)
		: base((System.ComponentModel.ISynchronizeInvoke)ServiceManager.SyncInvoke, true) {
			if(connectionSupport == null)
				throw new ArgumentNullException("connectionSupport");

			this.connectionSupport = connectionSupport;
		}

	/// <summary>
	/// Returns the live list, not a copy. It is null until the first start, and it is replaced on
	/// every start.
	/// </summary>
	public System.Collections.Generic.IList<OracleDbDirectory> Directories {
		get {
			return directories;
		}
	}

	/// <summary>
	/// A new list is created before base.OnStart, so each run starts empty and rows from an earlier
	/// run do not carry over.
	/// </summary>
	protected override void OnStart(System.ComponentModel.CancelEventArgs e) {
		directories = new System.Collections.Generic.List<OracleDbDirectory>();

		base.OnStart(e);
	}

	/// <summary>
	/// Opens the connection only if it is closed. The query then hands its reader to
	/// ReadDirectories, which fills the list.
	/// </summary>
	protected override void DoWork() {
		if(!connectionSupport.IsOpen)
			connectionSupport.OpenFromAsyncOperation(this);

		Devart.SytaTor.Utils.QueryHelper.ExecuteReader(connectionSupport, "SELECT DIRECTORY_NAME, DIRECTORY_PATH FROM SYS.ALL_DIRECTORIES", ReadDirectories);
	}

	/// <summary>
	/// Reads columns by position, so the order must match the SELECT: DIRECTORY_NAME at 0 and
	/// DIRECTORY_PATH at 1.
	/// </summary>
	private void ReadDirectories(System.Data.IDataReader reader) {
		while(reader.Read()) {
			string name = reader.GetString(0);
			string path = reader.GetString(1);

			directories.Add(new OracleDbDirectory { Name = name, Path = path });
		}
	}
}
}

namespace Devart.SytaTor.DataGeneration.Oracle {
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;

using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;

#region class ReaderBase

/// <summary>
/// Base for readers that each run one query and turn its rows into object models. A subclass
/// supplies GetQuery and Read. Context must be set before any helper that uses it, and BeforeFetch
/// must run before Store.
/// </summary>
internal abstract class ReaderBase : IServerReader {
	#region Name property

	private string _name;

	public string Name {
		get {
			return _name;
		}

		private set {
			_name = value;
		}
	}
	#endregion

	#region IServerReader Members

	#region DependsOn property

	#region private List<string> _dependsOn = null;

	private List<string> _dependsOn;

	#endregion

	/// <summary>
	/// Returns a read-only view of the internal list, so names added later also appear through it.
	/// When nothing has been added, it returns a shared empty list.
	/// </summary>
	public IList<string> DependsOn {
		get {
			if(_dependsOn != null) {
				IList<string> list = _dependsOn.AsReadOnly();
				return list;
			}

			return CollectionUtils.GetEmptyList<string>();
		}
	}

	/// <summary>
	/// Creates the list on first use. It does not check for duplicates, so adding the same name
	/// twice lists it twice.
	/// </summary>
	public void AddDependency(string readerName) {
		if(_dependsOn == null)
			_dependsOn = new List<string>();

		_dependsOn.Add(readerName);
	}
	#endregion

	#region private SortedList<DbObjectType, IDescribeModelCollection> _cache = null;

	/// <summary>
	/// Holds the models stored during one fetch, grouped by type. It is null until BeforeFetch
	/// creates it.
	/// </summary>
	private SortedList<DbObjectType, IDescribeModelCollection> _cache;

	#endregion

	/// <summary>
	/// Calling this again throws away the models cached by the previous fetch.
	/// </summary>
	public virtual void BeforeFetch() {
		_cache = new SortedList<DbObjectType, IDescribeModelCollection>();
	}

	/// <summary>
	/// Hands the whole cache to the context. Store only keeps collecting for the context if
	/// BeforeFetch is not called again in between.
	/// </summary>
	public virtual void AfterFetch() {
		Context.SetCollection(this, _cache);
	}
	#endregion

	#region protect ILocation Location

	protected ILocation Location {
		get {
			return Context.Parent.Location;
		}
	}

	#endregion

	#region protect IPropertiesCache PropertiesCache

	protected IPropertiesCache PropertiesCache {
		get {
			return Context.PropertiesCache;
		}
	}

	#endregion

	#region public IServerInformation Settings

	/// <summary>
	/// Returns null when no context is set, whereas Location and PropertiesCache read Context
	/// directly.
	/// </summary>
	public IServerInformation Settings {
		get {
			if(Context == null)
				return null;

			return Context.ServerInfo;
		}
	}

	#endregion

	#region protect void Store(IDbObjectModel model, DbObjectType additionalTypes = null)

	/// <summary>
	/// Registers the model with the context first, then files it under its type combined with
	/// additionalTypes. Models whose combined types are equal share one collection.
	/// </summary>
	protected void Store(IDbObjectModel model, DbObjectType additionalTypes = null) {
		Context.AddModel(model);

		DbObjectType type = model.Type;

		if(additionalTypes != null)
			type |= additionalTypes;

		// add the model to the collection
		IDescribeModelCollection collection = null;
		if(!_cache.TryGetValue(type, out collection)) {
			collection = new ListModelCollection();
			_cache.Add(type, collection);
		}
		collection.Add(model);
	}
	#endregion

	#region protect IDbObjectReference CreateReference(string objectName, DbObjectType type, string description, ILocation location)

	/// <summary>
	/// For database-level types, it attaches a Database parent named after the context's database.
	/// That parent is built by the shorter overload, so it takes the reader's Location rather than
	/// the location passed in.
	/// </summary>
	protected IDbObjectReference CreateReference(string objectName, DbObjectType type, string description, ILocation location) {
		DbObjectReference reference = new DbObjectReference() {
			Description = description,
				Name = objectName,
				Location = location,
				Type = type,
		};

		if(DbObjectType.DatabaseLevelObjects.Contains(type))
			reference.Parent = CreateReference(Context.GetDatabaseName(), DbObjectType.Database);

		return reference;
	}

	#endregion

	#region protect IDbObjectReference CreateReference(string objectName, DbObjectType type, string description = null)

	protected IDbObjectReference CreateReference(string objectName, DbObjectType type, string description = null) {
		return CreateReference(objectName, type, description, Location);
	}

	#endregion

	#region protect IDbObjectReference CreateReference(DbObjectType type, string description, IDataReader reader, string prefix)

	/// <summary>
	/// The prefix is used as the full column name. A NULL or empty value gives no reference, and
	/// the result is null.
	/// </summary>
	protected IDbObjectReference CreateReference(DbObjectType type, string description, IDataReader reader, string prefix) {
		string objectName = ReadReferenceValue<string>(reader, prefix);

		if(string.IsNullOrEmpty(objectName))
			return null;

		return CreateReference(objectName, type, description);
	}

	#endregion

	#region protect IDbObjectReference AddReference(IDbObjectModel model, string objectName, DbObjectType type, string description)

	/// <summary>
	/// Uses the model's own location instead of the reader's. A null model throws
	/// BindServerModelsException.
	/// </summary>
	protected IDbObjectReference AddReference(IDbObjectModel model, string objectName, DbObjectType type, string description) {
		if(model == null)
			throw new BindServerModelsException();

		IDbObjectReference reference = CreateReference(objectName, type, description, model.Location);
		model.AddReference(reference);

		return reference;
	}

	#endregion

	#region protect IDbObjectReference AddReference(IDbObjectModel model, DbObjectType type, string description, IDataReader reader, string prefix)

	/// <summary>
	/// When the column is NULL or empty, nothing is added to the model and the method returns null.
	/// </summary>
	protected IDbObjectReference AddReference(IDbObjectModel model, DbObjectType type, string description, IDataReader reader, string prefix) {
		if(model == null)
			throw new BindServerModelsException();

		IDbObjectReference reference = CreateReference(type, description, reader, prefix);

		if(reference != null)
			model.AddReference(reference);

		return reference;
	}

	#endregion

	#region protect static T ReadReferenceValue<T>(IDataReader reader, string columnName, T defaultValue = null)

	/// <summary>
	/// Returns defaultValue for NULL. Otherwise it converts the value with the invariant culture.
	/// </summary>
	protected static T ReadReferenceValue<T>(IDataReader reader, string columnName, T defaultValue = default(T)) {
		int ordinal = reader.GetOrdinal(columnName);

		if(reader.IsDBNull(ordinal))
			return defaultValue;

		object value = reader.GetValue(ordinal);
		Type type = typeof(T);

		// Convert.ChangeType cannot target Nullable<T> directly, so the underlying type is used
		// instead. Example: T is int? and the column holds 5m; the value is converted to int 5,
		// and the cast then gives an int? of 5.
		Type underlyingType = System.Nullable.GetUnderlyingType(type);
		if(underlyingType != null) {
			type = underlyingType;
		}

		return (T)System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}
	#endregion

	#region protect static IDbObjectModel FindByPredicate(IDescribeModelCollection from, ref int start, Predicate<IDbObjectModel> predicate)

	/// <summary>
	/// Scans forward from start. On a match, start is set to the match's own index, not the next
	/// one, so the caller must increase it before searching again. Example: with [A, B, A], a
	/// search for A from 0 returns index 0; a search from 1 returns index 2. When nothing matches,
	/// start is left unchanged and the result is null.
	/// </summary>
	protected static IDbObjectModel FindByPredicate(IDescribeModelCollection from, ref int start, Predicate<IDbObjectModel> predicate) {
		for(int index = start; index < from.Count; index++) {
			IDbObjectModel model = from.Get<IDbObjectModel>(index);

			if(predicate(model)) {
				start = index;
				return model;
			}
		}

		return null;
	}
	#endregion

	#region protect static IDbObjectModel FindByName(IDescribeModelCollection from, string name, ref int start)

	protected static IDbObjectModel FindByName(IDescribeModelCollection from, string name, ref int start) {
		// Uses ordinal, case-sensitive string equality.
		return FindByPredicate(from, ref start, model => model.Name == name);
	}

	#endregion

	#region protect static IDbObjectModel FindByName(IDescribeModelCollection from, string parentName, string name, ref int start)

	protected static IDbObjectModel FindByName(IDescribeModelCollection from, string parentName, string name, ref int start) {
		// The && short-circuits, so Parent is read only for models whose name matches. Those
		// models must have a Parent.
		return FindByPredicate(from, ref start, model => model.Name == name && model.Parent.Name == parentName);
	}

	#endregion

	#region protect static IDbObjectModel FindByName(IDescribeModelCollection from, string parentOfParentName, string parentName, string name, ref int start)

	protected static IDbObjectModel FindByName(IDescribeModelCollection from, string parentOfParentName, string parentName, string name, ref int start) {
		// A model that matches on name and parent name must also have a grandparent.
		return FindByPredicate(from, ref start, model => model.Name == name && model.Parent.Name == parentName && model.Parent.Parent.Name == parentOfParentName);
	}

	#endregion

	/// <summary>
	/// The name is fixed here, because the setter is private.
	/// </summary>
	public ReaderBase(string name) {
		Name = name;
	}


	#region IServerReader Members

	#region public IServerReaderContext Context {get; set;}

	#region private IServerReaderContext _context;

	private IServerReaderContext _context;

	#endregion

	public IServerReaderContext Context {
		get {
			return _context;
		}

		set {
			_context = value;
		}
	}
	#endregion

	#region abstract public string GetQuery(string databaseName);
	/// <summary>
	/// Subclasses build the query text for the database named by the caller.
	/// </summary>
	public abstract string GetQuery(string databaseName);
	#endregion

	#region abstract public void Read(IDataReader reader);

	/// <summary>
	/// Subclasses read the rows and call Store, or the AddReference helpers, for each model they
	/// build.
	/// </summary>
	public abstract void Read(IDataReader reader);

	#endregion

	#endregion

}
#endregion

}
