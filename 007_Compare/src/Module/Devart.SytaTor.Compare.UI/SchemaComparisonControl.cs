/*
 * Hosts a schema-comparison document: a grid lists each compared object with its source and target
 * names, status, an include check box and an editable operation, and a details panel shows the two
 * DDL texts side by side. FillResultsGrid and AddRow build rows from the comparison result. Each
 * row stores its SchemaComparisonObject in both the "Include" and "Object" cells, and every edit
 * of the check box or operation combo is written back to that object, to the row's "Operation" and
 * "UpdateOperation" cells, and to rows owned by it. Synchronization is created once a comparison
 * completes, and DoSynchronize picks a strategy from the wizard's SynchronizeType and the target
 * storage type. The groupMode string is shared by the grid grouping, the group-by commands, the
 * report options and the tag persisted with the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.AsyncOperation;
using Devart.Shell.Common.Document;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Wizards;
using gVDj;
using Microsoft.Win32;
using APILib.Projects;
using IProject = Devart.Shell.IProject;
using Devart.Shell.LanguageService;
using Devart.SytaTor.Compare.UI.Presenters;
using Devart.SytaTor.Utils.Report;

namespace Devart.SytaTor.Compare
{
	using TextSpan = Devart.Shell.Common.Utils.TextSpan;

	/// <summary>
	/// Abstract base for schema comparison views; subclasses can override the virtual Allow/View
	/// flags, GetDdlText and AddRow to change the details toolbar, the report options and how rows
	/// are built.
	/// </summary>
	public abstract class SchemaComparisonControl : ComparisonControl<SchemaComparisonObject>
	{
		/// <summary>
		/// Grouping key applied to the grid: "Status", "ObjectType", "Operation", or an empty
		/// string for no grouping. It is written to and read from the document by WriteCustomTag
		/// and ReadCustomTag.
		/// </summary>
		private string groupMode = "Status";
		/// <summary>
		/// Images for the status column, at 24x16 pixels; this control owns the repository and
		/// disposes it in Dispose.
		/// </summary>
		private CompareImageRepository imageRepository = new CompareImageRepository(new Size(24, 16));
		private RepositoryItemImageComboBox operationComboBox;
		private RepositoryItemImageComboBox statusComboBox;
		private IncludeCheckEditRepositoryItem includeCheckEdit;
		private ICodeFormatter codeFormatter;
		private TypeFilterSelectorControl typeFilterSelector;
		/// <summary>
		/// Remembers whether the user closed the type filter panel, so ShowProgressBar can restore
		/// the panel's last visibility once progress ends instead of always showing it.
		/// </summary>
		private bool filterPanelHidden;
		protected SchemaCompareGridView mainView;
		private ITextCompareControl textCompareControl;
		/// <summary>
		/// Together with formatDdl and hexView, this affects only the DDL text shown in the details
		/// panel, not the comparison or synchronization itself.
		/// </summary>
		private bool sortColumns;
		private bool formatDdl;
		private bool hexView;
		/// <summary>
		/// True between BeforeGroupCheckToggle and GroupCheckToggled. UpdateSelectedObjectsText
		/// does nothing meanwhile, so toggling a whole group recounts the selection once at the end
		/// rather than once per row.
		/// </summary>
		private bool groupCheckToggling;
		/// <summary>
		/// searchStartIndex and searchIndex form a cursor over the two search targets counted by
		/// ItemCount: 0 is the grid and 1 is the text comparer.
		/// </summary>
		private int searchStartIndex;
		private int searchIndex;
		/// <summary>
		/// Order of status groups when the grid is grouped by status. OnCustomColumnSort compares
		/// positions in this list, so a status text missing from it gets index -1 and sorts before
		/// all listed ones.
		/// </summary>
		private static List<string> statusSortOrder = new List<string>
		{
			CompareSR.OnlySource,
			GlossaryRes.Different,
			CompareSR.OnlyTarget,
			GlossaryRes.Identical,
			GlossaryRes.Inconsistent,
			GlossaryRes.Unknown
		};
		/// <summary>
		/// Order of operation groups when the grid is grouped by operation: Create, Update, Delete,
		/// then None.
		/// </summary>
		private static List<string> operationSortOrder = new List<string>
		{
			CompareUtils.GetOperationName(SyncActions.Create),
			CompareUtils.GetOperationName(SyncActions.Update),
			CompareUtils.GetOperationName(SyncActions.Delete),
			CompareUtils.GetOperationName(SyncActions.None)
		};

		public SchemaComparisonControl(IIocContainer container)
			: base(container)
		{
			// The view is cast before InitializeComponent, which subscribes to its events;
			// InitializeComponent also relies on operationComboBox and includeCheckEdit having
			// already been created by SetupGridContent.
			this.mainView = (SchemaCompareGridView)this.MainView;
			this.InitializeComponent();
			this.InitializeFilterControl();
			// The three repository items are added to the control's component container and,
			// below, to the grid's repository so the columns can use them as editors.
			this.Components.Add(this.operationComboBox);
			this.Components.Add(this.statusComboBox);
			this.Components.Add(this.includeCheckEdit);
			this.PanelTop.ArrowButtonToolTip = CompareSR.SchemaCompareArrowButtonHint;
			// Each comparison state gets its display name as both the item text and the item
			// value, which are the same strings AddRow writes into the "Status" column, so the
			// combo can match a cell to its item and image.
			List<ValueTuple<ComparisonState, int>> list = new List<ValueTuple<ComparisonState, int>>{
				new ValueTuple<ComparisonState, int>(ComparisonState.Identical, 1839),
				new ValueTuple<ComparisonState, int>(ComparisonState.Different, 1838),
				new ValueTuple<ComparisonState, int>(ComparisonState.OnlyTarget, 1840),
				new ValueTuple<ComparisonState, int>(ComparisonState.OnlySource, 1841),
				new ValueTuple<ComparisonState, int>(ComparisonState.Unknown, 1816),
				new ValueTuple<ComparisonState, int>(ComparisonState.Inconsistent, 1817)
			};
			list.ForEach(delegate(ValueTuple<ComparisonState, int> tuple)
			{
				string text = CompareUtils.GetComparisonStateName(tuple.Item1);
				this.statusComboBox.Items.Add(new ImageComboBoxItem(text, text, this.imageRepository.GetImageIndex(tuple.Item2)));
			});
			// Default operation items used to display the "Operation" column;
			// OnOperationQueryPopUp rebuilds the open editor's list for each row, offering only
			// the operations that row allows.
			List<SyncActions> list2 = new List<SyncActions>
			{
				SyncActions.None,
				SyncActions.Delete,
				SyncActions.Create,
				SyncActions.Update
			};
			list2.ForEach(delegate(SyncActions operation)
			{
				string operationName = CompareUtils.GetOperationName(operation);
				this.operationComboBox.Items.Add(new ImageComboBoxItem(operationName, operationName, SchemaComparisonControl.GetOperationImageIndex(operation)));
			});
			this.grid.RepositoryItems.Add(this.statusComboBox);
			this.grid.RepositoryItems.Add(this.operationComboBox);
			this.grid.RepositoryItems.Add(this.includeCheckEdit);
			this.AutoScrollMinSize = new Size(400, 200);
			// Both handlers are removed again in Dispose so the global services stop referring to
			// this control.
			ServiceManager.Options.OptionsChanged += this.OnOptionsChanged;
			IProjectService service = ServiceManager.GetService<IProjectService>();
			if (service != null)
			{
				service.ProjectRemoved += this.OnProjectRemoved;
			}
			base.HelpKeyword = DbHelpKeywords.SchemaComparison;
			// The initial sort-columns and format-DDL choices come from the
			// "SchemaCompareDocument" option group; the commands later toggle these fields only
			// for this control.
			this.sortColumns = (bool)ServiceManager.Options.GetValue("SchemaCompareDocument", "ComparerSortColumnsDefault");
			this.formatDdl = (bool)ServiceManager.Options.GetValue("SchemaCompareDocument", "ComparerFormatDdl");
			// The formatter may be absent; GetDdlText checks for null before formatting.
			this.codeFormatter = container.Resolve<ICodeFormatter>(new object[0]);
		}

		/// <summary>
		/// Routes keyboard shortcuts: while focus is inside the text comparer the "TextEditor"
		/// context applies, otherwise the "Comparison" context.
		/// </summary>
		public override string ShortcutContext
		{
			get
			{
				if (this.textCompareControl != null && ((Control)this.textCompareControl).ContainsFocus)
				{
					return "TextEditor";
				}
				return "Comparison";
			}
		}

		protected override Type MainViewType
		{
			get
			{
				return typeof(SchemaCompareGridView);
			}
		}

		protected override Type SourceTargetDetailPanelType
		{
			get
			{
				return typeof(SchemaComparisonDetailsPanel);
			}
		}

		/// <summary>
		/// Two search targets exist: the grid and the text comparer.
		/// </summary>
		public override int ItemCount
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Advances the cursor cyclically over 0 and 1 and returns null when it comes back to where
		/// SearchTarget started. With a text comparer, SearchTarget sets both indexes to 1; the
		/// first call moves to 2, wraps to 0 and returns the grid, the second reaches 1, equal to
		/// the start, and returns null. Without a comparer the start is -1, so the first call
		/// returns the grid and the next returns null.
		/// </summary>
		public override ITextSearchProvider NextTarget
		{
			get
			{
				this.searchIndex++;
				if (this.searchIndex >= this.ItemCount)
				{
					this.searchIndex = 0;
				}
				if (this.searchIndex == this.searchStartIndex)
				{
					return null;
				}
				if (this.searchIndex == 0)
				{
					return this.grid;
				}
				if (this.textCompareControl != null)
				{
					return ((ITextSearchProvider)this.textCompareControl).SearchTarget;
				}
				return null;
			}
		}

		/// <summary>
		/// Resets the search cursor. Search starts in the text comparer when one exists (index 1);
		/// otherwise it returns null and leaves the cursor at -1 so NextTarget begins with the
		/// grid.
		/// </summary>
		public override ITextSearchProvider SearchTarget
		{
			get
			{
				ITextSearchProvider result = null;
				this.searchStartIndex = (this.searchIndex = -1);
				if (this.textCompareControl != null)
				{
					result = ((ITextSearchProvider)this.textCompareControl).SearchTarget;
					this.searchStartIndex = (this.searchIndex = 1);
				}
				return result;
			}
		}

		/// <summary>
		/// Decides whether the report dialog may offer to include comparison settings; see
		/// CraeteComaprisonReportOptions.
		/// </summary>
		protected virtual bool AllowIncludeOptions
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Passed to the details toolbar by UpdateDetailsToolbar to show or hide the white-space
		/// button; ViewHexVisible does the same for the hex button.
		/// </summary>
		protected virtual bool ViewWhiteSpaceVisible
		{
			get
			{
				return true;
			}
		}

		protected virtual bool ViewHexVisible
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Assigning a view recreates the text comparer; CreateTextCompareControl disposes any
		/// previous one first.
		/// </summary>
		public override IDocumentView DocumentView
		{
			set
			{
				base.DocumentView = value;
				this.CreateTextCompareControl();
			}
		}

		/// <summary>
		/// Applied to both owner columns by UpdateOwnerColumnsVisibility at the start of every
		/// comparison.
		/// </summary>
		protected virtual bool ViewOwnerColumnVisible
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Undoes the constructor's subscriptions, then releases the text comparer and the image
		/// repository before the base disposes the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IProjectService service = ServiceManager.TryGetService<IProjectService>();
				if (service != null)
				{
					service.ProjectRemoved -= this.OnProjectRemoved;
				}
				ServiceManager.Options.OptionsChanged -= this.OnOptionsChanged;
				SchemaComparisonControl.DisposeAndNull(ref this.textCompareControl);
				this.imageRepository.TryDispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the synchronization only once; later calls do nothing while one exists. The
		/// document serves as error provider, and its name without extension becomes the base name,
		/// e.g. "Compare1.scomp" gives "Compare1"; OnComparisonDone then replaces that name with
		/// one from the provider specifics.
		/// </summary>
		public void InitializeSynchronization()
		{
			if (base.Synchronization == null)
			{
				SchemaSynchronization schemaSynchronization = (SchemaSynchronization)base.Container.Resolve<ISchemaSynchronization>(new object[0]);
				((DatabaseSynchronization<SchemaComparisonObject>)schemaSynchronization).Initialize((IStorageComparison)this.Comparison);
				((DatabaseSynchronization<SchemaComparisonObject>)schemaSynchronization).ErrorProvider = (IErrorProvider)base.Document;
				((DatabaseSynchronization<SchemaComparisonObject>)schemaSynchronization).DocumentBaseName = Path.GetFileNameWithoutExtension(base.Document.Name);
				base.Synchronization = schemaSynchronization;
			}
		}

		/// <summary>
		/// Maps a single operation to an index in the global image list; any other value, such as
		/// combined flags, yields 0.
		/// </summary>
		public static int GetOperationImageIndex(SyncActions operation)
		{
			switch (operation)
			{
				case SyncActions.Delete:
					return ServiceManager.Images.GetImageIndex(1805);
				case SyncActions.Create:
					return ServiceManager.Images.GetImageIndex(1804);
				case SyncActions.Update:
					return ServiceManager.Images.GetImageIndex(1803);
				case SyncActions.None:
					return ServiceManager.Images.GetImageIndex(1806);
				default:
					return 0;
			}
		}

		protected override CompareSerializer CreateSerializer()
		{
			if (base.Document != null)
			{
				Tracer.WriteInfoLine("{0} (SchemaComparisonControl): Creating serializer.", new object[]
				{
					base.Document.Name
				});
			}
			return base.Container.Resolve<SchemaCompareSerializer>(new object[0]);
		}

		protected override IPopupProvider CreatePopupProvider()
		{
			return new HintPopupProvider();
		}

		/// <summary>
		/// The new comparison reports progress through a status bar provider and sends its errors
		/// to the document.
		/// </summary>
		protected override IStorageComparison CreateComparison()
		{
			if (base.Document != null)
			{
				Tracer.WriteInfoLine("{0} (SchemaComparisonControl): Creating Comparison.", new object[]
				{
					base.Document.Name
				});
			}
			SchemaComparison schemaComparison = (SchemaComparison)base.Container.Resolve<ISchemaComparison>(new object[0]);
			((DatabaseComparison<SchemaComparisonObject>)schemaComparison).StatusBarProvider = new ComparisonStatusBarProvider();
			((DatabaseComparison<SchemaComparisonObject>)schemaComparison).ErrorProvider = (IErrorProvider)base.Document;
			return schemaComparison;
		}

		/// <summary>
		/// Returns true when the exception is handled here. Synchronization failures show one
		/// generic message; an existing-object error goes to the error list without a document;
		/// script builder errors are listed and tied to this document only when they carry a model
		/// and have Error category. Builder warnings and all other exceptions go to the base
		/// handler.
		/// </summary>
		protected override bool HandleException(object sender, Exception ex)
		{
			if (ex is SynchronizationException)
			{
				ServiceManager.Messages.ShowError(this, CompareSR.ComparisonSyncFailed);
				return true;
			}
			if (ex is ObjectAlreadyExistsException)
			{
				ServiceManager.ErrorList.Add(new Error(null, ErrorCategory.Error, ex.Message, null, default(TextSpan)));
				return true;
			}
			ScriptObjectBuilderException ex2 = ex as ScriptObjectBuilderException;
			if (ex2 != null && ex2.Model != null && ex2.Error != null && ex2.Error.Category == ErrorCategory.Error)
			{
				ex2.Error.ErrorProvider = (IErrorProvider)base.Document;
				ServiceManager.ErrorList.Add(ex2.Error);
				return true;
			}
			return base.HandleException(sender, ex);
		}

		/// <summary>
		/// Stores the grouping mode as a "GroupType" element whose value attribute holds groupMode.
		/// </summary>
		protected override void WriteCustomTag(XmlWriter writer)
		{
			writer.WriteStartElement("GroupType");
			writer.WriteAttributeString(ComparisonControl<SchemaComparisonObject>.ValueAttribute, this.groupMode);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Restores the grouping mode; the element name is matched case-insensitively. The finally
		/// block validates the value even if reading the attribute throws: an unknown value such as
		/// "Type" becomes "Status", while an empty value is kept and means no grouping.
		/// </summary>
		protected override void ReadCustomTag(XmlReader reader)
		{
			if (string.Compare(reader.Name, "GroupType", StringComparison.OrdinalIgnoreCase) == 0)
			{
				try
				{
					if (reader.MoveToAttribute(ComparisonControl<SchemaComparisonObject>.ValueAttribute))
					{
						this.groupMode = reader.Value;
					}
				}
				finally
				{
					string text = this.groupMode;
					if (!(text == "ObjectType") && !(text == "Operation") && !(text == "Status") && !string.IsNullOrEmpty(this.groupMode))
					{
						this.groupMode = "Status";
					}
				}
			}
		}

		/// <summary>
		/// Builds the wizard around the current synchronization. The default output folder is the
		/// application documents folder for a new document or the saved document's folder
		/// otherwise, and falls back to the personal folder if it does not exist. The document is
		/// dereferenced unconditionally here, so it must be set. The script file name is cleared so
		/// a name from an earlier run is not offered.
		/// </summary>
		protected override IWizard CreateSynchronizationWizard()
		{
			if (base.Document != null)
			{
				Tracer.WriteInfoLine("{0} (SchemaComparisonControl): Creating SynchronizationWizard...", new object[]
				{
					base.Document.Name
				});
			}
			SchemaSynchronizationWizard schemaSynchronizationWizard = base.Container.Resolve<SchemaSynchronizationWizard>(new object[0]);
			schemaSynchronizationWizard.SetDatabaseSynchronization(base.Synchronization);
			DatabaseMetadataProvider databaseMetadataProvider = this.Comparison.TargetProvider as DatabaseMetadataProvider;
			schemaSynchronizationWizard.ConnectionSupport = ((databaseMetadataProvider != null) ? databaseMetadataProvider.ConnectionSupport : null);
			schemaSynchronizationWizard.DefaultFilePath = (base.Document.IsNew ? RegUtils.GetApplicationDocumentsDirectory(true) : Path.GetDirectoryName(base.Document.FileName));
			schemaSynchronizationWizard.FromSavedDocument = !base.Document.IsNew;
			schemaSynchronizationWizard.SavedDocumentFilePath = (base.Document.IsNew ? null : base.Document.FileName);
			if (!Directory.Exists(schemaSynchronizationWizard.DefaultFilePath))
			{
				schemaSynchronizationWizard.DefaultFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			schemaSynchronizationWizard.Options.SetValue("SynchronizationFileName", string.Empty);
			return schemaSynchronizationWizard;
		}

		/// <summary>
		/// A row can be included only if its object allows toggling and it is not an identical
		/// object with no operation. For example Identical with None gives false, while Identical
		/// with Delete gives true when toggling is allowed.
		/// </summary>
		protected override bool IsRowCanBeIncludedInScript(DataRow row)
		{
			SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)row["Object"];
			return (schemaComparisonObject.Operation != SyncActions.None || schemaComparisonObject.State != ComparisonState.Identical) && schemaComparisonObject.AllowToggleOperation;
		}

		protected override bool IsRowIncludedInScript(DataRow row)
		{
			return ((SchemaComparisonObject)row["Object"]).IncludeInScript;
		}

		/// <summary>
		/// Refuses to synchronize into a project provider that has unsaved changes, showing a
		/// message with a single OK button. For a database target it opens the connection before
		/// returning true.
		/// </summary>
		protected override bool CanSynchronize()
		{
			SchemaComparison schemaComparison = (SchemaComparison)this.Comparison;
			if (schemaComparison.ProjectProvider != null && schemaComparison.IsProjectModified)
			{
				ServiceManager.Messages.ShowMessage(null, CompareSR.Comparison_ProjectModified, ServiceManager.Messages.DefaultCaption, new string[]
				{
					GlossaryRes.OkButton
				}, 0, 0, MessageIcon.Exclamation);
				return false;
			}
			DatabaseMetadataProvider databaseMetadataProvider = this.Comparison.TargetProvider as DatabaseMetadataProvider;
			IDataConnectionSupport dataConnectionSupport = (databaseMetadataProvider != null) ? databaseMetadataProvider.ConnectionSupport : null;
			if (dataConnectionSupport != null)
			{
				dataConnectionSupport.Open();
			}
			return true;
		}

		/// <summary>
		/// After a completed, uncancelled synchronization into a database that needs a refresh,
		/// every object's include flag is cleared; in all other cases the objects filter applied by
		/// DoSynchronize is reset. The base handler runs last in both cases.
		/// </summary>
		protected override void OnSynchronizationDone(DatabaseSynchronization<SchemaComparisonObject> syncOperation)
		{
			SynchronizeType synchronizeType = (SynchronizeType)Synchronization.Options.GetValue("SynchronizeType");
			if (!base.Synchronization.CancelRequested && syncOperation.HasCompleted && synchronizeType == SynchronizeType.Database && base.NeedRefreshAfterSynchronization)
			{
				foreach (IComparisonObject comparisonObject in Synchronization.ComparisonObjects)
				{
					if (comparisonObject.IncludeInScript)
					{
						comparisonObject.IncludeInScript = false;
					}
				}
			}
			else
			{
				((SchemaComparison)this.Comparison).ResetObjectsFilter();
			}
			base.OnSynchronizationDone(syncOperation);
		}

		/// <summary>
		/// The "ComparisonFilter" command only gets a status handler, which hides it. The two
		/// project-item edit commands are registered in the "TextCompare" context and only when the
		/// projects module is present.
		/// </summary>
		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			base.RegisterCommandHandlers("ComparisonFilter", "DocumentCompare", null, new CommandHandler(this.OnComparisonFilterQueryStatus));
			base.RegisterCommandHandlers("SchemaComparisonGroupBy", "DocumentCompare", new CommandHandler(this.OnGroupByListExecute), new CommandHandler(this.OnGroupByListQueryStatus));
			base.RegisterCommandHandlers("ComparisonGroupBy", "DocumentCompare", null, new CommandHandler(this.OnValidComparisonQueryStatus));
			base.RegisterCommandHandlers("ComparisonGroupByType", "DocumentCompare", new CommandHandler(this.OnGroupByExecute), new CommandHandler(this.OnGroupByQueryStatus));
			base.RegisterCommandHandlers("ComparisonGroupByOperation", "DocumentCompare", new CommandHandler(this.OnGroupByExecute), new CommandHandler(this.OnGroupByQueryStatus));
			base.RegisterCommandHandlers("ComparisonGroupByStatus", "DocumentCompare", new CommandHandler(this.OnGroupByExecute), new CommandHandler(this.OnGroupByQueryStatus));
			base.RegisterCommandHandlers("ComparisonGroupByNoGroup", "DocumentCompare", new CommandHandler(this.OnGroupByExecute), new CommandHandler(this.OnGroupByQueryStatus));
			base.RegisterCommandHandlers("ResetOperationToDefault", "DocumentCompare", new CommandHandler(this.OnResetOperationExecute), new CommandHandler(this.OnResetOperationQueryStatus));
			base.RegisterCommandHandlers("ExpandAll", "DocumentCompare", new CommandHandler(this.OnExpandAllExecute), new CommandHandler(this.OnValidComparisonQueryStatus));
			base.RegisterCommandHandlers("CollapseAll", "DocumentCompare", new CommandHandler(this.OnCollapseAllExecute), new CommandHandler(this.OnValidComparisonQueryStatus));
			base.RegisterCommandHandlers("ScriptPreview", "DocumentCompare", new CommandHandler(this.OnScriptPreviewExecute), new CommandHandler(this.OnScriptPreviewQueryStatus));
			base.RegisterCommandHandlers("HexView", "DocumentCompare", new CommandHandler(this.OnHexViewExecute), new CommandHandler(this.OnHexViewQueryStatus));
			base.RegisterCommandHandlers("SortColumnsAlphabetical", "DocumentCompare", new CommandHandler(this.OnSortColumnsExecute), new CommandHandler(this.OnSortColumnsQueryStatus));
			base.RegisterCommandHandlers("ComparisonFormatDdl", "DocumentCompare", new CommandHandler(this.OnFormatDdlExecute), new CommandHandler(this.OnFormatDdlQueryStatus));
			base.RegisterCommandHandlers("ObjectsFilter", "DocumentCompare", new CommandHandler(this.OnObjectsFilterExecute), new CommandHandler(this.OnObjectsFilterQueryStatus));
			if (ServiceManager.Modules.IsModuleRegistered(CommonModules.ProjectsGuid))
			{
				base.RegisterCommandHandlers("ComparisonEditProjectSourceItem", "TextCompare", new CommandHandler(this.OnEditProjectItemExecute), new CommandHandler(this.OnEditProjectItemQueryStatus));
				base.RegisterCommandHandlers("ComparisonEditProjectTargetItem", "TextCompare", new CommandHandler(this.OnEditProjectItemExecute), new CommandHandler(this.OnEditProjectItemQueryStatus));
			}
		}

		/// <summary>
		/// With force set, the operation chosen in the row's "Operation" text is applied to the
		/// object. checkStatesChanged decides whether the include column's check states must be
		/// recalculated: with force it is true when the chosen operation differs, e.g. text for
		/// Create over an object set to Update; otherwise including changes them unless the
		/// operation is already Create, and excluding unless it is already None.
		/// </summary>
		protected override void SetIncludeInScript(int rowHandle, bool include, bool force)
		{
			DataRow dataRow = this.mainView.GetDataRow(rowHandle);
			SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)dataRow["Object"];
			SyncActions syncAction = SchemaComparisonControl.GetSyncAction(dataRow["Operation"] as string);
			bool checkStatesChanged = force ? (syncAction != schemaComparisonObject.Operation) : (include ? (schemaComparisonObject.Operation != SyncActions.Create) : (schemaComparisonObject.Operation != SyncActions.None));
			schemaComparisonObject.IncludeInScript = include;
			if (force)
			{
				schemaComparisonObject.Operation = syncAction;
			}
			dataRow["UpdateOperation"] = schemaComparisonObject.Operation;
			dataRow["Operation"] = CompareUtils.GetOperationName(schemaComparisonObject.Operation);
			// Accepting the changes keeps these programmatic cell writes from staying pending on
			// the row.
			dataRow.AcceptChanges();
			// Owned rows copy the new operation and include flag when the parent exists on one
			// side only.
			this.UpdateChildObjects(schemaComparisonObject);
			if (checkStatesChanged)
			{
				this.mainView.UpdateCheckStates((GridColumn)this.mainView.Columns["Include"]);
			}
			this.UpdateSelectedObjectsText();
			base.SetIncludeInScript(rowHandle, include, force);
		}

		/// <summary>
		/// Shows a tooltip only for cells outside the "Status" column whose object has a warning
		/// message; an Unknown state is titled as an error, any other state as a warning, each with
		/// its own image.
		/// </summary>
		protected override void GetToolTipInfo(ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			GridHitInfo gridHitInfo = ((GridView)this.mainView).CalcHitInfo(e.ControlMousePosition);
			if (!gridHitInfo.InRowCell || gridHitInfo.Column.FieldName == "Status")
			{
				return;
			}
			DataRow dataRow = this.mainView.GetDataRow(gridHitInfo.RowHandle);
			if (dataRow == null)
			{
				return;
			}
			SchemaComparisonObject schemaComparisonObject = dataRow["Object"] as SchemaComparisonObject;
			if (!string.IsNullOrEmpty(schemaComparisonObject.WarningMessage))
			{
				int num = (schemaComparisonObject.State == ComparisonState.Unknown) ? 20 : 21;
				string title = (schemaComparisonObject.State == ComparisonState.Unknown) ? GlossaryRes.Error : GlossaryRes.Warning;
				e.Info = new ToolTipControlInfo(this.mainView, schemaComparisonObject.WarningMessage, title)
				{
					ToolTipImage = ServiceManager.Images.GetImage(num)
				};
			}
		}

		/// <summary>
		/// Beyond the base checks, synchronization requires an existing comparison that needs no
		/// refresh and is not being cancelled, and no synchronization running in its job or start
		/// thread.
		/// </summary>
		protected override bool AllowSynchronize()
		{
			if (!base.AllowSynchronize())
			{
				return false;
			}
			SchemaComparison schemaComparison = (SchemaComparison)this.Comparison;
			return schemaComparison != null && !schemaComparison.NeedRefresh && (base.Synchronization == null || (!base.Synchronization.IsInJobThread && !base.Synchronization.IsInStartThread)) && !schemaComparison.IsCancelRequested;
		}

		/// <summary>
		/// AddRow fills these cells positionally through ItemArray, so the order of columns added
		/// here must match it. "Include" and "Object" hold the same object: the first is drawn by
		/// the include check editor, the second is used for lookups in code. "UpdateOperation"
		/// keeps the enum value beside the display text in "Operation".
		/// </summary>
		protected override void SetupGridContent()
		{
			Tracer.WriteInfoLine("(SchemaComparisonControl): Setting Grid Content.");
			base.SetupGridContent();
			this.gridContent.Columns.Add("SourceObject", typeof(string));
			this.gridContent.Columns.Add("SourceOwner", typeof(string));
			this.gridContent.Columns.Add("Status", typeof(string));
			this.gridContent.Columns.Add("Include", typeof(SchemaComparisonObject));
			this.gridContent.Columns.Add("Operation", typeof(string));
			this.gridContent.Columns.Add("TargetObject", typeof(string));
			this.gridContent.Columns.Add("TargetOwner", typeof(string));
			this.gridContent.Columns.Add("ObjectType", typeof(string));
			this.gridContent.Columns.Add("Object", typeof(SchemaComparisonObject));
			this.gridContent.Columns.Add("UpdateOperation", typeof(SyncActions));
			this.MainView.PopulateColumns();
			this.includeCheckEdit = new IncludeCheckEditRepositoryItem();
			this.operationComboBox = new RepositoryItemImageComboBox();
			this.statusComboBox = new RepositoryItemImageComboBox();
			this.operationComboBox.SmallImages = ServiceManager.Images.ImageList;
			this.statusComboBox.SmallImages = this.imageRepository.ImageList;
			// The object type column uses the base type editor, and its column filter is turned
			// off, as type filtering goes through the type filter selector.
			this.MainView.Columns["ObjectType"].ColumnEdit = this.cbType;
			this.MainView.Columns["ObjectType"].OptionsFilter.AllowFilter = false;
			this.MainView.Columns["Include"].ColumnEdit = this.includeCheckEdit;
			this.MainView.Columns["Status"].ColumnEdit = this.statusComboBox;
			this.MainView.Columns["Operation"].ColumnEdit = this.operationComboBox;
		}

		/// <summary>
		/// The selector's filters are stored on the comparison, and their Filter string becomes the
		/// grid's active filter; a null filter clears it. The find text comes from the filter box,
		/// and only when it is non-empty is the filter button enabled and the first matching row
		/// focused.
		/// </summary>
		protected override void ApplyFilter()
		{
			base.ApplyFilter();
			((SchemaComparison)this.Comparison).ObjectsFilter = this.typeFilterSelector.CurrentFilters;
			this.mainView.ActiveFilterString = ((SchemaComparison)this.Comparison).ObjectsFilter?.Filter;
			this.mainView.FindFilterText = base.FilterControl.Text;
			((GridView)this.mainView).BestFitColumns();
			this.mainView.CalcColumnsWidths();
			this.UpdateSelectedObjectsText();
			bool enabled = !string.IsNullOrEmpty(this.mainView.FindFilterText);
			this.pbFilter.Enabled = enabled;
			if (enabled)
			{
				FilterControlUtils.NavigateToFirstRow(this.mainView);
			}
		}

		/// <summary>
		/// The wizard works on a copy of the comparison, not on the live one. When the connection
		/// is unchanged, an empty grid selects Content operations and a filled grid Structure. A
		/// comparison cancelled before producing any objects additionally gets the Compare flag.
		/// </summary>
		protected override void OverrideChangeProperties()
		{
			if (base.Document != null)
			{
				Tracer.WriteInfoLine("{0} (SchemaComparisonControl): Change properties.", new object[]
				{
					base.Document.Name
				});
			}
			SchemaComparisonWizard schemaComparisonWizard = base.Container.Resolve<ISchemaComparisonWizard>(new object[0]) as SchemaComparisonWizard;
			if (this.Comparison != null)
			{
				SchemaComparison schemaComparison = (SchemaComparison)base.Container.Resolve<ISchemaComparison>(new object[0]);
				this.Comparison.CopyTo(schemaComparison);
				schemaComparisonWizard.SchemaComparison = schemaComparison;
				if (!base.ConnectionChanged)
				{
					if (this.gridContent.Rows.Count == 0)
					{
						schemaComparisonWizard.Controller.CompareOperations = CompareOperationType.Content;
					}
					else
					{
						schemaComparisonWizard.Controller.CompareOperations = CompareOperationType.Structure;
					}
				}
				if (this.Comparison.IsCancelRequested && (this.Comparison.Result == null || this.Comparison.Result.ComparisonObjects == null || this.Comparison.Result.ComparisonObjects.Count == 0))
				{
					schemaComparisonWizard.Controller.CompareOperations |= CompareOperationType.Compare;
				}
			}
			if (base.Synchronization != null)
			{
				schemaComparisonWizard.SchemaSynchronization = (SchemaSynchronization)base.Synchronization;
			}
			schemaComparisonWizard.Document = base.Document;
			schemaComparisonWizard.SetProperty("Caption", CompareSR.SchemaComparisonWizardChangePropertiesCaption);
			schemaComparisonWizard.Execute();
		}

		/// <summary>
		/// Clears the shown DDL before a new run, drops the synchronization context when objects
		/// are to be described again, and applies the owner column visibility.
		/// </summary>
		internal override bool ComparisonStart(bool needDescribe)
		{
			if (this.textCompareControl != null)
			{
				this.textCompareControl.SetTexts(string.Empty, string.Empty, null);
			}
			SchemaSynchronization schemaSynchronization = base.Synchronization as SchemaSynchronization;
			if (needDescribe && schemaSynchronization != null)
			{
				schemaSynchronization.ClearContext();
			}
			this.UpdateOwnerColumnsVisibility();
			return base.ComparisonStart(needDescribe);
		}

		private void UpdateOwnerColumnsVisibility()
		{
			this.mainView.BeginUpdate();
			try
			{
				this.mainView.Columns["SourceOwner"].Visible = (this.mainView.Columns["TargetOwner"].Visible = this.ViewOwnerColumnVisible);
			}
			finally
			{
				this.mainView.EndUpdate();
			}
		}

		/// <summary>
		/// Batches all row additions into one data update. Objects excluded by the filter get no
		/// row; AddRow returns null and UpdateRowOperation ignores it.
		/// </summary>
		protected override void FillResultsGrid()
		{
			this.mainView.BeginDataUpdate();
			try
			{
				foreach (SchemaComparisonObject schemaComparisonObject in this.Comparison.Result.ComparisonObjects)
				{
					DataRow row = this.AddRow(schemaComparisonObject);
					this.UpdateRowOperation(schemaComparisonObject, row);
				}
			}
			finally
			{
				this.mainView.EndDataUpdate();
			}
			this.UpdateSelectedObjectsText();
		}

		/// <summary>
		/// Restarts the delayed update and also runs the focused-column handler, with no old or new
		/// column, so both react to the new row.
		/// </summary>
		protected override void OnMainViewFocusedRowChanged(FocusedRowChangedEventArgs e)
		{
			base.RestartUpdateTimer(base.UpdateTimerInterval);
			this.OnMainViewFocusedColumnChanged(this, new FocusedColumnChangedEventArgs(null, null));
		}

		/// <summary>
		/// Without a document only the base update runs; otherwise the DDL texts and toolbar labels
		/// are regenerated and the document is told its context changed.
		/// </summary>
		protected override void UpdateDetails()
		{
			base.UpdateDetails();
			if (base.Document == null)
			{
				return;
			}
			this.UpdateTextComparer(this.textCompareControl);
			this.UpdateDetailsToolbar();
			base.Document.NotifySupportContextChanged();
		}

		protected override void UpdateGrouping()
		{
			this.mainView.SetGroupMode(this.groupMode);
		}

		/// <summary>
		/// Both providers need a schema name; otherwise a warning tied to the document is added to
		/// the error list, the list is shown without taking focus, and the comparison does not
		/// start.
		/// </summary>
		protected override bool CanCompare()
		{
			if (string.IsNullOrEmpty(this.Comparison.SourceProvider.SchemaName) || string.IsNullOrEmpty(this.Comparison.TargetProvider.SchemaName))
			{
				ServiceManager.ErrorList.Add(new Error(base.Document, ErrorCategory.Warning, CompareSR.Comparison_EmptyDatabseName, base.Document.Moniker, new TextSpan(0, 0, 0, 0)));
				ServiceManager.ErrorList.Window.ShowNoActivate();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Merges the object type names of all groups into one sorted list for the type filter
		/// selector.
		/// </summary>
		protected override void OnComparisonChanged()
		{
			base.OnComparisonChanged();
			SchemaComparison schemaComparison = this.Comparison as SchemaComparison;
			if (schemaComparison != null)
			{
				List<string> list = new List<string>();
				foreach (string[] collection in schemaComparison.GetObjectTypes(true).Values)
				{
					list.AddRange(collection);
				}
				list.Sort();
				this.typeFilterSelector.SetSupportedObjectTypes(list);
			}
		}

		protected override void UpdateMainView()
		{
			base.UpdateMainView();
			SchemaComparison schemaComparison = this.Comparison as SchemaComparison;
			if (schemaComparison != null)
			{
				this.typeFilterSelector.LoadFilters((FiltersCollection)schemaComparison.ObjectsFilter);
			}
		}

		/// <summary>
		/// Only a completed, uncancelled run creates or reinitializes synchronization; its base
		/// name then comes from the provider specifics. The details panel is built once, on the
		/// first completion that finds it uninitialized.
		/// </summary>
		protected override void OnComparisonDone(ComparisonOperation comparisonOperation)
		{
			if (comparisonOperation.HasCompleted && !comparisonOperation.CancelRequested)
			{
				this.InitializeSynchronization();
				Synchronization.Initialize(Comparison);
				Synchronization.DocumentBaseName = Comparison.ProviderSpecifics.GenerateComparisonFileName(Comparison);
			}
			base.OnComparisonDone(comparisonOperation);
			if (!((SchemaComparisonDetailsPanel)this.DetailsToolbar).IsInitialized)
			{
				this.InitializeDetails();
			}
		}

		/// <summary>
		/// Steps run in order: apply the objects filter, compute sync actions, then run the wizard;
		/// an aborted wizard resets the filter and stops. Options changed in the wizard mark the
		/// document modified.
		/// </summary>
		protected override void DoSynchronize(bool runInMainThread)
		{
			if (base.Document != null)
			{
				Tracer.WriteInfoLine("{0} (SchemaComparisonControl): Synchronizing...", new object[]
				{
					base.Document.Name
				});
			}
			SchemaSynchronization schemaSynchronization = (SchemaSynchronization)base.Synchronization;
			((SchemaComparison)this.Comparison).ApplyObjectsFilter();
			schemaSynchronization.GetSyncActions();
			DatabaseSynchronizationWizard<SchemaComparisonObject> databaseSynchronizationWizard = (DatabaseSynchronizationWizard<SchemaComparisonObject>)this.CreateSynchronizationWizard();
			if (!base.Document.IsNew)
			{
				databaseSynchronizationWizard.DefaultFilePath = Path.GetDirectoryName(base.Document.FileName);
			}
			databaseSynchronizationWizard.Execute();
			if (!base.Document.Modified && databaseSynchronizationWizard.IsOptionsChanged)
			{
				base.Document.SetModified(true);
			}
			if (databaseSynchronizationWizard.Aborted)
			{
				((SchemaComparison)this.Comparison).ResetObjectsFilter();
				return;
			}
			IMetadataProvider targetProvider = this.Comparison.TargetProvider;
			SchemaSynchronizationStrategy schemaSynchronizationStrategy = null;
			SynchronizeType synchronizeType = (SynchronizeType)((DatabaseSynchronization<SchemaComparisonObject>)schemaSynchronization).Options.GetValue("SynchronizeType");
			// Script output uses the "SynchronizationFileName" option and editor output
			// "SynchronizationEditorFileName", both through the stream strategy. Other
			// non-database types leave the strategy null.
			if (synchronizeType != SynchronizeType.Database)
			{
				if (synchronizeType == SynchronizeType.Script || synchronizeType == SynchronizeType.Editor)
				{
					SchemaStreamSynchronizationStrategy schemaStreamSynchronizationStrategy = base.Container.Resolve<SchemaStreamSynchronizationStrategy>(new object[0]);
					schemaStreamSynchronizationStrategy.FileName = databaseSynchronizationWizard.Options.GetValue<string>((synchronizeType == SynchronizeType.Script) ? "SynchronizationFileName" : "SynchronizationEditorFileName");
					schemaSynchronizationStrategy = schemaStreamSynchronizationStrategy;
				}
			}
			else if (targetProvider.Type != StorageTypes.PgSqlDatabase)
			{
				if (ServiceManager.Modules.IsModuleRegistered(CommonModules.ProjectsGuid) && targetProvider.Type == StorageTypes.Project)
				{
					schemaSynchronizationStrategy = base.Container.Resolve<SchemaProjectSynchronizationStrategy>(new object[0]);
				}
				else if (targetProvider.Type == StorageTypes.ScriptDirectory)
				{
					if (this.Comparison.Describer.IsOutdated)
					{
						throw new MessageException(CompareSR.ReceivedDataIsOutdated);
					}
					schemaSynchronizationStrategy = base.Container.Resolve<SchemaScriptFolderSynchronizationStrategy>(new object[0]);
				}
				else
				{
					schemaSynchronizationStrategy = base.Container.Resolve<SchemaDirectSynchronizationStrategy>(new object[0]);
				}
			}
			// The caller's value is replaced: the base runs the synchronization in the main thread
			// only for a project target with database synchronization.
			runInMainThread = (targetProvider.Type == StorageTypes.Project && synchronizeType == SynchronizeType.Database);
			schemaSynchronization.SynchronizationStrategy = schemaSynchronizationStrategy;
			base.DoSynchronize(runInMainThread);
			if (base.Document != null)
			{
				Tracer.WriteInfoLine("{0}: Synchronization completed.", new object[]
				{
					base.Document.Name
				});
			}
		}

		/// <summary>
		/// During progress the type filter panel and filter button are hidden and the help keyword
		/// points to the progress page; afterwards the panel returns to the user's last choice and
		/// the text comparer is shown again.
		/// </summary>
		protected override void ShowProgressBar(bool show)
		{
			base.ShowProgressBar(show);
			base.HelpKeyword = (show ? DbHelpKeywords.DataComparisonProgress : DbHelpKeywords.SchemaComparison);
			if (show)
			{
				this.typeFilterSelector.Visible = false;
			}
			else
			{
				this.typeFilterSelector.Visible = !this.filterPanelHidden;
			}
			this.pbFilter.Visible = !show;
			if (!show && this.textCompareControl != null)
			{
				((Control)this.textCompareControl).Visible = true;
			}
		}

		/// <summary>
		/// Report defaults: the file goes to the personal folder under a name prepared from the
		/// document name, and only selected objects are included. "Status" grouping maps to
		/// ByGroupsAllowingModifications, "ObjectType" to ByGroups, and "Operation" or no grouping
		/// to NoGroups.
		/// </summary>
		protected override ComparisonReportOptionGroup CraeteComaprisonReportOptions()
		{
			ComparisonReportOptionGroup computedComparisonReportOptions = base.CraeteComaprisonReportOptions();
			string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), CompareUtils.PrepareDocumentNameForReport(base.Document.Name));
			computedComparisonReportOptions.FilePath = filePath;
			computedComparisonReportOptions.CanIncludeComparisonSettings = this.AllowIncludeOptions;
			computedComparisonReportOptions.IncludeObjects = ReportIncludeObjects.SelectedOnly;
			string group = this.groupMode;
			if (group != "Status")
			{
				if (group == "ObjectType")
				{
					computedComparisonReportOptions.GroupMode = GroupMode.ByGroups;
				}
				else
				{
					computedComparisonReportOptions.GroupMode = GroupMode.NoGroups;
				}
			}
			else
			{
				computedComparisonReportOptions.GroupMode = GroupMode.ByGroupsAllowingModifications;
			}
			return computedComparisonReportOptions;
		}

		/// <summary>
		/// Saved dialog settings are loaded from the current user's registry; the key may not exist
		/// yet. The report keeps the saved folder, or the personal folder when no path was saved,
		/// but always takes the document's name.
		/// </summary>
		protected override void GenerateComparisonReport()
		{
			if (base.Document != null)
			{
				Tracer.WriteInfoLine("{0} (SchemaComparisonControl): Generate comparison report.", new object[]
				{
					base.Document.Name
				});
			}
			ComparisonReportOptionGroup comparisonReportOptionGroup = this.CraeteComaprisonReportOptions();
			string subKey = ServiceManager.Shell.GetRegistryRoot() + "Dialogs\\SchemaComparisonReportForm";
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(subKey);
			comparisonReportOptionGroup.Load(registryKey);
			string folderName = !string.IsNullOrEmpty(comparisonReportOptionGroup.FilePath) ? Path.GetDirectoryName(comparisonReportOptionGroup.FilePath) : Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			comparisonReportOptionGroup.FilePath = Path.Combine(folderName, base.Document.Name);
			SchemaComparisonReportForm schemaComparisonReportForm = new SchemaComparisonReportForm(comparisonReportOptionGroup);
			// On OK the registry key is created if needed and the settings are saved before
			// rendering.
			if (schemaComparisonReportForm.ShowDialog() == DialogResult.OK)
			{
				if (registryKey == null)
				{
					Registry.CurrentUser.CreateSubKey(subKey);
				}
				comparisonReportOptionGroup.Save(Registry.CurrentUser.OpenSubKey(subKey, true));
				IReportRenderer reportRenderer = base.CreateRenderer(comparisonReportOptionGroup);
				// Rendering runs with the objects filter applied, and the finally block always
				// resets it and disposes the renderer if it is disposable.
				try
				{
					((SchemaComparison)this.Comparison).ApplyObjectsFilter();
					this.Comparison.ReportBuilder.RenderReport(reportRenderer);
					ServiceManager.Messages.ShowInformation(ServiceManager.MainWindow, CompareSR.ComparisonReportGenerateSuccess);
					if (comparisonReportOptionGroup.ViewReportAfterGeneration)
					{
						try
						{
							Process.Start(comparisonReportOptionGroup.FilePath);
						}
						catch (Exception ex)
						{
							// Failing to open the finished report only shows a warning for these
							// three exception types; any other one is rethrown, reaches the outer
							// handler and causes the report file to be deleted.
							if (ex is Win32Exception || ex is FileNotFoundException || ex is ObjectDisposedException)
							{
								ServiceManager.Messages.ShowWarning(null, ex.Message);
							}
							else
							{
								throw;
							}
						}
					}
				}
				catch (Exception ex2)
				{
					// A partial report file is removed; I/O, argument and access errors become
					// MessageException with the same message, others propagate unchanged.
					if (File.Exists(comparisonReportOptionGroup.FilePath))
					{
						File.Delete(comparisonReportOptionGroup.FilePath);
					}
					if (ex2 is IOException || ex2 is ArgumentException || ex2 is UnauthorizedAccessException)
					{
						throw new MessageException(ex2.Message, ex2);
					}
					throw;
				}
				finally
				{
					IDisposable disposable = reportRenderer as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
					((SchemaComparison)this.Comparison).ResetObjectsFilter();
				}
			}
		}

		/// <summary>
		/// Status and Operation use the fixed orders only while their column is grouped; otherwise
		/// the event is left unhandled and default sorting applies. ObjectType goes to the base
		/// handler, and other columns are not touched.
		/// </summary>
		protected override void OnCustomColumnSort(CustomColumnSortEventArgs e)
		{
			string fieldName = e.Column.FieldName;
			if (!(fieldName == "Status"))
			{
				if (!(fieldName == "Operation"))
				{
					if (!(fieldName == "ObjectType"))
					{
						return;
					}
					base.OnCustomColumnSort(e);
					return;
				}
			}
			if (e.Column.GroupIndex > -1)
			{
				IList<string> source = null;
				if (fieldName == "Status")
				{
					source = SchemaComparisonControl.statusSortOrder;
				}
				else if (fieldName == "Operation")
				{
					source = SchemaComparisonControl.operationSortOrder;
				}
				// Sorts by position in the order list, e.g. with status grouping OnlySource at
				// index 0 comes before Identical at index 3.
				e.Result = source.IndexOf((string)e.Value1).CompareTo(source.IndexOf((string)e.Value2));
				e.Handled = true;
			}
		}

		protected override IComparisonProgressViewPresenter CreateProgressViewPresenter(ComparisonOperationType operationType)
		{
			return new ComparisonProgressPresenter(operationType, (SchemaComparison)this.Comparison);
		}

		protected override IComparisonProgressViewPresenter CreateProgressViewPresenter(SynchronizeType synchronizeType)
		{
			return new SynchronizationProgressPresenter(synchronizeType, (SchemaSynchronization)base.Synchronization);
		}

		/// <summary>
		/// Temporarily overrides shared comparison options: no statement delimiter, the control's
		/// sort-columns choice, and the side being scripted. In the finally block UseDelimiter gets
		/// its saved value back, while IsTarget and SortColumnsAndConstraints are set to false.
		/// </summary>
		protected virtual string GetDdlText(SchemaComparisonObject comparisonObject, bool isSource)
		{
			IOptionGroup options = this.Comparison.Options;
			SchemaComparison schemaComparison = (SchemaComparison)this.Comparison;
			bool value = (bool)options.GetValue("UseDelimiter");
			options.SetValue("UseDelimiter", false);
			options.SetValue("SortColumnsAndConstraints", this.sortColumns);
			string result;
			try
			{
				options.SetValue("IsTarget", !isSource);
				string text = schemaComparison.GetDdlText(comparisonObject, isSource);
				if (this.formatDdl && this.codeFormatter != null)
				{
					CodeFormatterSettings codeFormatterSettings = new CodeFormatterSettings(this.Container);
					// When formatting, the ANSI quotes setting is taken from the object on the
					// requested side, if that object provides one.
					IAnsiQuotesSettingProvider ansiQuotesSettingProvider = ((!isSource) ? comparisonObject.Target : comparisonObject.Source) as IAnsiQuotesSettingProvider;
					if (ansiQuotesSettingProvider != null)
					{
						codeFormatterSettings.AnsiQuotes = ansiQuotesSettingProvider.AnsiQuotes;
					}
					text = this.codeFormatter.FormatText(text, null, codeFormatterSettings);
				}
				result = text;
			}
			finally
			{
				options.SetValue("UseDelimiter", value);
				options.SetValue("IsTarget", false);
				options.SetValue("SortColumnsAndConstraints", false);
			}
			return result;
		}

		/// <summary>
		/// Returns null and adds nothing for an object excluded by the filter. A missing source or
		/// target leaves that side's name and schema empty. A "Database" object is inserted as the
		/// first row; every other object is appended.
		/// </summary>
		protected virtual DataRow AddRow(SchemaComparisonObject compObject)
		{
			if (compObject.ExcludedByFilter)
			{
				return null;
			}
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			string text4 = string.Empty;
			if (compObject.Source != null)
			{
				DbObject dbObject = (DbObject)compObject.Source;
				text = dbObject.Name;
				text2 = dbObject.SchemaName;
			}
			if (compObject.Target != null)
			{
				DbObject dbObject2 = (DbObject)compObject.Target;
				text3 = dbObject2.Name;
				text4 = dbObject2.SchemaName;
			}
			DataRow dataRow = this.gridContent.NewRow();
			dataRow.ItemArray = new object[]
			{
				text,
				text2,
				CompareUtils.GetComparisonStateName(compObject.State),
				compObject,
				CompareUtils.GetOperationName(compObject.Operation),
				text3,
				text4,
				SchemaComparisonControl.GetObjectType(compObject),
				compObject,
				compObject.Operation
			};
			if (compObject.ObjectType == "Database")
			{
				this.gridContent.Rows.InsertAt(dataRow, 0);
			}
			else
			{
				this.gridContent.Rows.Add(dataRow);
			}
			return dataRow;
		}

		/// <summary>
		/// After the base handles the layout change, the DDL is cleared and regenerated, the
		/// hosting form is activated, focused and toggled disabled then enabled, and each control
		/// in the details panel's container is focused.
		/// </summary>
		protected override bool OnDetailsLayoutClick()
		{
			if (base.OnDetailsLayoutClick())
			{
				if (this.textCompareControl != null)
				{
					this.textCompareControl.SetTexts(string.Empty, string.Empty, null);
				}
				this.UpdateDetails();
				Form form = this.PanelDetails.FindForm();
				form.Activate();
				form.Focus();
				form.Enabled = false;
				form.Enabled = true;
				if (this.PanelDetails.Container != null)
				{
					foreach (object obj in this.PanelDetails.Container.Components)
					{
						Control control = obj as Control;
						if (control != null)
						{
							control.Focus();
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The user data, user table and CLR type names collapse into "UserDefinedType", so they
		/// share one value in the object type column; any other type is returned unchanged.
		/// </summary>
		public static string GetObjectType(SchemaComparisonObject comparisonObject)
		{
			string objectType = comparisonObject.ObjectType;
			if (objectType == "UserDataType" || objectType == "UserTableType" || objectType == "ClrType")
			{
				return "UserDefinedType";
			}
			return comparisonObject.ObjectType;
		}

		/// <summary>
		/// The type filter panel starts hidden, docked on the left, and reports filter changes and
		/// close requests to this control.
		/// </summary>
		private void InitializeFilterControl()
		{
			this.typeFilterSelector = new TypeFilterSelectorControl(this.grid);
			this.typeFilterSelector.Dock = DockStyle.Left;
			this.typeFilterSelector.Margin = new Padding(0);
			this.typeFilterSelector.Visible = false;
			this.typeFilterSelector.CloseFilterControl += this.OnCloseFilterControl;
			this.typeFilterSelector.FilterChanged += this.OnTypeFilterChanged;
			this.Controls.Add(this.typeFilterSelector);
		}

		/// <summary>
		/// Returns true with empty texts when the base does not allow a refresh, and false when the
		/// focused row is not a data row, such as a group row. Otherwise names and DDL are filled
		/// only for the sides that exist.
		/// </summary>
		private bool GetDdlTexts(out string sourceSqlText, out string targetSqlText, out string sourceObjectName, out string targetObjectName)
		{
			sourceSqlText = string.Empty;
			targetSqlText = string.Empty;
			sourceObjectName = string.Empty;
			targetObjectName = string.Empty;
			if (!base.CanRefresh())
			{
				return true;
			}
			if (!this.mainView.IsDataRow(this.mainView.FocusedRowHandle))
			{
				return false;
			}
			SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)this.mainView.GetDataRow(this.mainView.FocusedRowHandle)["Object"];
			if (schemaComparisonObject.Source != null)
			{
				sourceObjectName = schemaComparisonObject.Source.FullName;
			}
			if (schemaComparisonObject.Target != null)
			{
				targetObjectName = schemaComparisonObject.Target.FullName;
			}
			if (schemaComparisonObject.Source != null)
			{
				sourceSqlText = this.GetDdlText(schemaComparisonObject, true);
			}
			if (schemaComparisonObject.Target != null)
			{
				targetSqlText = this.GetDdlText(schemaComparisonObject, false);
			}
			return true;
		}

		/// <summary>
		/// Works on a clone of the comparison options, so turning IgnoreCase off for objects that
		/// are not source objects does not change the comparison itself. Differences are
		/// highlighted only when the state is neither Identical nor Unknown; with no focused data
		/// row or no DDL on either side the state stays Unknown.
		/// </summary>
		private bool UpdateTextComparer(ITextCompareControl textComparer)
		{
			if (textComparer == null)
			{
				return false;
			}
			string sourceSqlText;
			string targetSqlText;
			string sourceObjectName;
			string objectType;
			bool result = this.GetDdlTexts(out sourceSqlText, out targetSqlText, out sourceObjectName, out objectType);
			IOptionGroup options = (IOptionGroup)((ICloneable)this.Comparison.Options).Clone();
			ComparisonState state = ComparisonState.Unknown;
			if (!result)
			{
				sourceSqlText = (targetSqlText = string.Empty);
			}
			else if (!string.IsNullOrEmpty(sourceSqlText) || !string.IsNullOrEmpty(targetSqlText))
			{
				SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)this.mainView.GetDataRow(this.mainView.FocusedRowHandle)["Object"];
				if (!DbSourceObject.IsSourceObject(schemaComparisonObject.ObjectType))
				{
					options.SetValue("IgnoreCase", false);
				}
				state = schemaComparisonObject.State;
			}
			// Hex view encodes both texts as ASCII bytes and formats them with the larger of the
			// two address widths, so addresses in both panes line up.
			if (this.hexView)
			{
				byte[] bytes = Encoding.ASCII.GetBytes(sourceSqlText);
				byte[] bytes2 = Encoding.ASCII.GetBytes(targetSqlText);
				int width = Math.Max(HexFormatter.GetAddressWidth(bytes), HexFormatter.GetAddressWidth(bytes2));
				sourceSqlText = HexFormatter.Format(bytes, width);
				targetSqlText = HexFormatter.Format(bytes2, width);
			}
			textComparer.ShowDifferences = (state != ComparisonState.Identical && state != ComparisonState.Unknown);
			textComparer.SetTexts(sourceSqlText, targetSqlText, options);
			return result;
		}

		/// <summary>
		/// Recreates the comparer, places it in the details panel, hands it to the toolbar, then
		/// fills labels and texts.
		/// </summary>
		private void InitializeDetails()
		{
			this.CreateTextCompareControl();
			this.AttachTextCompareControl();
			((SchemaComparisonDetailsPanel)this.DetailsToolbar).SetComparisonControl(this.textCompareControl);
			this.UpdateDetailsToolbar();
			this.UpdateTextComparer(this.textCompareControl);
		}

		/// <summary>
		/// The toolbar's option buttons always mirror the current fields. With a negative focused
		/// handle, meaning no row or a group row, the labels are hidden; a missing side is labelled
		/// as not existing, with an empty type.
		/// </summary>
		private void UpdateDetailsToolbar()
		{
			SchemaComparisonDetailsPanel schemaComparisonDetailsPanel = (SchemaComparisonDetailsPanel)this.DetailsToolbar;
			schemaComparisonDetailsPanel.SortColumns = this.sortColumns;
			schemaComparisonDetailsPanel.FormatDdl = this.formatDdl;
			if (this.mainView.FocusedRowHandle < 0)
			{
				this.DetailsToolbar.SetLabelsVisible(false);
				return;
			}
			DataRow dataRow = this.mainView.GetDataRow(this.mainView.FocusedRowHandle);
			if (dataRow != null)
			{
				SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)dataRow["Object"];
				if (schemaComparisonObject.Source != null)
				{
					this.DetailsToolbar.SourceObjectName = schemaComparisonObject.GetObjectFullName(GetFullNamePurpose.CompareObjectsList, schemaComparisonObject.Source);
					this.DetailsToolbar.SourceObjectType = schemaComparisonObject.Source.ObjectType;
				}
				else
				{
					this.DetailsToolbar.SourceObjectName = CompareSR.ObjectDoesNotExist;
					this.DetailsToolbar.SourceObjectType = string.Empty;
				}
				if (schemaComparisonObject.Target != null)
				{
					this.DetailsToolbar.TargetObjectName = schemaComparisonObject.GetObjectFullName(GetFullNamePurpose.CompareObjectsList, schemaComparisonObject.Target);
					this.DetailsToolbar.TargetObjectType = schemaComparisonObject.Target.ObjectType;
				}
				else
				{
					this.DetailsToolbar.TargetObjectName = CompareSR.ObjectDoesNotExist;
					this.DetailsToolbar.TargetObjectType = string.Empty;
				}
				// The sort-columns button is offered only for tables.
				schemaComparisonDetailsPanel.SortColumnsVisible = (schemaComparisonObject.ObjectType == "Table");
				schemaComparisonDetailsPanel.ViewWhiteSpaceVisible = this.ViewWhiteSpaceVisible;
				schemaComparisonDetailsPanel.ViewHexVisible = this.ViewHexVisible;
				this.DetailsToolbar.ComparisonState = schemaComparisonObject.State;
				this.DetailsToolbar.SetLabelsVisible(true);
			}
		}

		/// <summary>
		/// No comparer is created while an automated test run is active or when no text compare
		/// service exists. Any previous comparer is disposed before the service creates a new one,
		/// which is made read-only.
		/// </summary>
		private void CreateTextCompareControl()
		{
			if (ServiceManager.Features.IsAvailable("Autotest") && ServiceManager.Container.Resolve<IRunnable>("AutoTest", new object[0]).IsRunning)
			{
				return;
			}
			ITextCompareService service = ServiceManager.GetService<ITextCompareService>();
			if (service == null)
			{
				return;
			}
			SchemaComparisonControl.DisposeAndNull(ref this.textCompareControl);
			this.textCompareControl = service.CreateControl(ServiceManager.GetService<ILanguageService>());
			if (ServiceManager.Features.IsAvailable("Autotest") && this.textCompareControl == null)
			{
				return;
			}
			this.textCompareControl.ReadOnly = true;
		}

		/// <summary>
		/// Attaches only once: a comparer that already has a parent is left where it is.
		/// </summary>
		private void AttachTextCompareControl()
		{
			Control control = this.textCompareControl as Control;
			if (this.textCompareControl != null && control.Parent == null)
			{
				this.PanelDetails.SuspendLayout();
				control.Size = this.PanelDetails.Size;
				control.Name = "TextComparerControl";
				this.textCompareControl.Create(this.PanelDetails);
				control.BringToFront();
				this.PanelDetails.ResumeLayout();
			}
		}

		/// <summary>
		/// Detaches the control from its parent before disposing it, then sets the reference to
		/// null so later null checks skip it.
		/// </summary>
		private static void DisposeAndNull(ref ITextCompareControl comparisonControl)
		{
			if (comparisonControl != null)
			{
				if (comparisonControl is Control)
				{
					((Control)comparisonControl).Parent = null;
				}
				if (comparisonControl is IDisposable)
				{
					((IDisposable)comparisonControl).Dispose();
				}
				comparisonControl = null;
			}
		}

		/// <summary>
		/// Maps an operation name back to its action; null or unknown names give None.
		/// </summary>
		public static SyncActions GetSyncAction(string operationName)
		{
			if (operationName == GlossaryRes.Drop)
			{
				return SyncActions.Delete;
			}
			if (operationName == GlossaryRes.Create)
			{
				return SyncActions.Create;
			}
			if (operationName == GlossaryRes.Update)
			{
				return SyncActions.Update;
			}
			return SyncActions.None;
		}

		/// <summary>
		/// Turns a grouping mode into the caption shown by the group-by list; an empty or unknown
		/// mode gives the no-groups caption.
		/// </summary>
		private string GetGroupingCaption(string groupingMode)
		{
			if (groupingMode == "Status")
			{
				return CompareSR.Status;
			}
			if (groupingMode == "ObjectType")
			{
				return CompareSR.GroupByObjectType;
			}
			if (groupingMode == "Operation")
			{
				return GlossaryRes.Operation;
			}
			return CompareSR.NoGroups;
		}

		/// <summary>
		/// Inverse of GetGroupingCaption; the no-groups caption and any unknown text give an empty
		/// mode, meaning no grouping.
		/// </summary>
		private string GetGroupingMode(string commandText)
		{
			if (commandText == CompareSR.Status)
			{
				return "Status";
			}
			if (commandText == CompareSR.GroupByObjectType)
			{
				return "ObjectType";
			}
			if (commandText == GlossaryRes.Operation)
			{
				return "Operation";
			}
			return string.Empty;
		}

		private void InitializeComponent()
		{
			this.grid.BeginInit();
			this.mainView.BeginInit();
			((Control)this).SuspendLayout();
			((GridView)this.mainView).GroupFormat = "[#image] {1}";
			this.mainView.CheckChanged += this.OnMainViewCheckChanged;
			this.mainView.BeforeGroupCheckToggle += this.OnBeforeGroupCheckToggle;
			this.mainView.GroupCheckToggled += this.OnGroupCheckToggled;
			this.operationComboBox.Name = "cbOperation";
			this.operationComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
			this.operationComboBox.ShowDropDown = ShowDropDown.SingleClick;
			this.operationComboBox.HighlightedItemStyle = HighlightStyle.Default;
			this.operationComboBox.HotTrackItems = true;
			this.operationComboBox.EditValueChanged += this.OnOperationEditValueChanged;
			this.operationComboBox.DoubleClick += this.OnOperationDoubleClick;
			this.operationComboBox.QueryPopUp += this.OnOperationQueryPopUp;
			this.includeCheckEdit.Name = "ckIncludeInScript";
			this.includeCheckEdit.CheckStyle = (CheckStyles)(-2);
			this.Name = "SchemaComparisonControl";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.grid.EndInit();
			this.mainView.EndInit();
			((Control)this).ResumeLayout(true);
		}

		/// <summary>
		/// When the removed project backs one of the comparison's providers, that provider is
		/// cleared: the source if it matches, otherwise the target.
		/// </summary>
		private void OnProjectRemoved(IProject project)
		{
			ProjectMetadataProvider projectProvider = ((SchemaComparison)this.Comparison).ProjectProvider;
			if (projectProvider != null && this.Comparison != null && project == projectProvider.Project)
			{
				if (projectProvider == this.Comparison.SourceProvider)
				{
					this.Comparison.SourceProvider = null;
					return;
				}
				this.Comparison.TargetProvider = null;
			}
		}

		/// <summary>
		/// Changes to the "SchemaCompareDocument" group rebuild the whole details panel; changes to
		/// the "Text" group only refresh the compared texts.
		/// </summary>
		private void OnOptionsChanged(object sender, OptionsChangedEventArgs e)
		{
			if (e.OptionGroupId == "SchemaCompareDocument")
			{
				this.InitializeDetails();
				return;
			}
			if (e.OptionGroupId == "Text")
			{
				this.UpdateTextComparer(this.textCompareControl);
			}
		}

		protected override void OnMainViewSelectionChanged(DevExpress.Data.SelectionChangedEventArgs e)
		{
			base.RestartUpdateTimer(base.UpdateTimerInterval);
		}

		/// <summary>
		/// Commits the editor first so the row holds the new operation text. Choosing anything
		/// other than None includes the row, and force makes SetIncludeInScript apply the chosen
		/// operation.
		/// </summary>
		private void OnOperationEditValueChanged(object sender, EventArgs e)
		{
			((GridView)this.mainView).CloseEditor();
			if (this.mainView.GetDataRow(this.mainView.FocusedRowHandle) == null)
			{
				return;
			}
			ImageComboBoxEdit imageComboBoxEdit = sender as ImageComboBoxEdit;
			this.SetIncludeInScript(this.mainView.FocusedRowHandle, (string)imageComboBoxEdit.Value != CompareSR.None, true);
			this.UpdateDetails();
		}

		/// <summary>
		/// Double-clicking cycles to the next item, wrapping to the first; with three items, index
		/// 2 goes back to 0.
		/// </summary>
		private void OnOperationDoubleClick(object sender, EventArgs e)
		{
			ImageComboBoxEdit imageComboBoxEdit = (ImageComboBoxEdit)sender;
			if (imageComboBoxEdit.Properties.Items.Count <= 0)
			{
				return;
			}
			int selectedIndex = (imageComboBoxEdit.SelectedIndex < imageComboBoxEdit.Properties.Items.Count - 1) ? (imageComboBoxEdit.SelectedIndex + 1) : 0;
			imageComboBoxEdit.SelectedIndex = selectedIndex;
		}

		/// <summary>
		/// Rebuilds the open editor's list from the operations the focused object allows, in the
		/// order None, Delete, Create, Update; None is offered only when the object allows toggling
		/// its operation.
		/// </summary>
		private void OnOperationQueryPopUp(object sender, CancelEventArgs e)
		{
			SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)this.mainView.GetFocusedDataRow()["Object"];
			ImageComboBoxEdit imageComboBoxEdit = (ImageComboBoxEdit)sender;
			imageComboBoxEdit.Properties.Items.Clear();
			SyncActions operations = SchemaComparisonObject.GetOperations(schemaComparisonObject);
			if ((operations & SyncActions.None) == SyncActions.None && (schemaComparisonObject == null || schemaComparisonObject.AllowToggleOperation))
			{
				ImageComboBoxItem value = new ImageComboBoxItem(CompareUtils.GetOperationName(SyncActions.None), CompareUtils.GetOperationName(SyncActions.None), SchemaComparisonControl.GetOperationImageIndex(SyncActions.None));
				imageComboBoxEdit.Properties.Items.Add(value);
			}
			if ((operations & SyncActions.Delete) == SyncActions.Delete)
			{
				ImageComboBoxItem value = new ImageComboBoxItem(CompareUtils.GetOperationName(SyncActions.Delete), CompareUtils.GetOperationName(SyncActions.Delete), SchemaComparisonControl.GetOperationImageIndex(SyncActions.Delete));
				imageComboBoxEdit.Properties.Items.Add(value);
			}
			if ((operations & SyncActions.Create) == SyncActions.Create)
			{
				ImageComboBoxItem value = new ImageComboBoxItem(CompareUtils.GetOperationName(SyncActions.Create), CompareUtils.GetOperationName(SyncActions.Create), SchemaComparisonControl.GetOperationImageIndex(SyncActions.Create));
				imageComboBoxEdit.Properties.Items.Add(value);
			}
			if ((operations & SyncActions.Update) == SyncActions.Update)
			{
				ImageComboBoxItem value = new ImageComboBoxItem(CompareUtils.GetOperationName(SyncActions.Update), CompareUtils.GetOperationName(SyncActions.Update), SchemaComparisonControl.GetOperationImageIndex(SyncActions.Update));
				imageComboBoxEdit.Properties.Items.Add(value);
			}
			((Control)imageComboBoxEdit).Update();
		}

		/// <summary>
		/// Checking resets the object to its default operation, which leaves it excluded if that
		/// default is None; unchecking sets None and excludes it. Other check states change
		/// neither. Owned rows are then updated, and an unmodified document is marked modified
		/// inside a SetLoaded true/false pair.
		/// </summary>
		private void OnMainViewCheckChanged(object sender, CheckChangedEventArgs e)
		{
			DataRow dataRow = this.gridContent.Rows[e.RowIndex];
			SchemaComparisonObject schemaComparisonObject = this.gridContent.Rows[e.RowIndex]["Include"] as SchemaComparisonObject;
			if (e.CheckState == CheckState.Checked)
			{
				SchemaComparisonControl.ResetOperationToDefault(dataRow);
			}
			else if (e.CheckState == CheckState.Unchecked)
			{
				schemaComparisonObject.IncludeInScript = false;
				schemaComparisonObject.Operation = SyncActions.None;
				dataRow["UpdateOperation"] = schemaComparisonObject.Operation;
				dataRow["Operation"] = CompareUtils.GetOperationName(schemaComparisonObject.Operation);
			}
			this.UpdateChildObjects(schemaComparisonObject);
			if (!base.Document.Modified)
			{
				base.Document.SetLoaded(true);
				base.Document.SetModified(true);
				base.Document.SetLoaded(false);
			}
			this.UpdateSelectedObjectsText();
		}

		private void OnBeforeGroupCheckToggle(object sender, GroupCheckToggledEventArgs e)
		{
			this.groupCheckToggling = true;
		}

		private void OnGroupCheckToggled(object sender, GroupCheckToggledEventArgs e)
		{
			this.groupCheckToggling = false;
			this.UpdateSelectedObjectsText();
			this.UpdateDetails();
		}

		/// <summary>
		/// Counts rows that are included, in a selectable state, and whose data index maps to a
		/// valid grid row handle, then shows that count against the total number of rows in the top
		/// panel.
		/// </summary>
		private void UpdateSelectedObjectsText()
		{
			if (this.groupCheckToggling)
			{
				return;
			}
			int num = 0;
			int count = this.gridContent.Rows.Count;
			for (int i = 0; i < count; i++)
			{
				SchemaComparisonObject schemaComparisonObject = this.gridContent.Rows[i]["Include"] as SchemaComparisonObject;
				if (SchemaComparisonControl.IsSelectableState(schemaComparisonObject) && this.mainView.IsValidRowHandle(this.mainView.GetRowHandle(i)) && schemaComparisonObject.IncludeInScript)
				{
					num++;
				}
			}
			this.PanelTop.SelectedObjectsText = string.Format(CultureInfo.InvariantCulture, CompareSR.SchemaCompareTopPanelSection, num, count);
		}

		/// <summary>
		/// Different, OnlySource and OnlyTarget objects are selectable; an identical object is
		/// selectable only while its operation is Delete.
		/// </summary>
		private static bool IsSelectableState(SchemaComparisonObject item)
		{
			ComparisonState state = item.State;
			return state == ComparisonState.Different || state == ComparisonState.OnlyTarget || state == ComparisonState.OnlySource || (state == ComparisonState.Identical && item.Operation == SyncActions.Delete);
		}

		/// <summary>
		/// Only an object with children on a single side passes its operation and include flag to
		/// the rows it owns; every row is scanned, inside one batched data update.
		/// </summary>
		private void UpdateChildObjects(SchemaComparisonObject compObject)
		{
			if (!compObject.HasChildren)
			{
				return;
			}
			this.mainView.BeginDataUpdate();
			try
			{
				int i = 0;
				int count = this.gridContent.Rows.Count;
				while (i < count)
				{
					DataRow dataRow = this.gridContent.Rows[i];
					SchemaComparisonObject schemaComparisonObject = dataRow["Include"] as SchemaComparisonObject;
					if (schemaComparisonObject.Owner == compObject && (compObject.State == ComparisonState.OnlyTarget || compObject.State == ComparisonState.OnlySource))
					{
						schemaComparisonObject.Operation = compObject.Operation;
						schemaComparisonObject.IncludeInScript = compObject.IncludeInScript;
						this.UpdateRowOperation(schemaComparisonObject, dataRow);
					}
					i++;
				}
			}
			finally
			{
				this.mainView.EndDataUpdate();
			}
		}

		/// <summary>
		/// Copies the operation into both operation cells; an operation of None also excludes the
		/// row's object.
		/// </summary>
		private void UpdateRowOperation(SchemaComparisonObject compObject, DataRow row)
		{
			if (row == null)
			{
				return;
			}
			row["UpdateOperation"] = compObject.Operation;
			row["Operation"] = CompareUtils.GetOperationName(compObject.Operation);
			SchemaComparisonObject schemaComparisonObject = row["Object"] as SchemaComparisonObject;
			if (schemaComparisonObject != null && compObject.Operation == SyncActions.None)
			{
				schemaComparisonObject.IncludeInScript = false;
			}
		}

		/// <summary>
		/// Restores the object's default operation and includes it exactly when that default is not
		/// None.
		/// </summary>
		private static void ResetOperationToDefault(DataRow row)
		{
			SchemaComparisonObject schemaComparisonObject = row["Object"] as SchemaComparisonObject;
			if (schemaComparisonObject == null)
			{
				return;
			}
			schemaComparisonObject.ResetOperation();
			schemaComparisonObject.IncludeInScript = (schemaComparisonObject.Operation != SyncActions.None);
			row["Operation"] = CompareUtils.GetOperationName(schemaComparisonObject.Operation);
			row["UpdateOperation"] = schemaComparisonObject.Operation;
		}

		/// <summary>
		/// filterPanelHidden records the user's choice for ShowProgressBar.
		/// </summary>
		private void ToggleFilterControl()
		{
			this.typeFilterSelector.Visible = !this.typeFilterSelector.Visible;
			this.filterPanelHidden = !this.typeFilterSelector.Visible;
		}

		private void OnValidComparisonQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			command.Enabled = this.IsValidComparison;
			command.Visible = true;
		}

		/// <summary>
		/// Disabled without a valid comparison. With no grouped column only the no-group command is
		/// checked; otherwise each group-by command is checked when the first grouped column is its
		/// field.
		/// </summary>
		private void OnGroupByQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			if (!this.IsValidComparison)
			{
				command.Enabled = false;
				return;
			}
			command.Enabled = true;
			if (this.mainView.GroupedColumns.Count == 0)
			{
				command.Checked = (command.Name == "ComparisonGroupByNoGroup");
				return;
			}
			if (command.Name == "ComparisonGroupByType")
			{
				command.Checked = (this.mainView.GroupedColumns[0].FieldName == "ObjectType");
				return;
			}
			if (command.Name == "ComparisonGroupByOperation")
			{
				command.Checked = (this.mainView.GroupedColumns[0].FieldName == "Operation");
				return;
			}
			if (command.Name == "ComparisonGroupByStatus")
			{
				command.Checked = (this.mainView.GroupedColumns[0].FieldName == "Status");
			}
		}

		/// <summary>
		/// Any command other than the three named ones, such as the no-group command, clears the
		/// grouping. The choice is saved with the document, so it is marked modified.
		/// </summary>
		private void OnGroupByExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			if (command.Name == "ComparisonGroupByType")
			{
				this.groupMode = "ObjectType";
			}
			else if (command.Name == "ComparisonGroupByOperation")
			{
				this.groupMode = "Operation";
			}
			else if (command.Name == "ComparisonGroupByStatus")
			{
				this.groupMode = "Status";
			}
			else
			{
				this.groupMode = string.Empty;
			}
			this.mainView.SetGroupMode(this.groupMode);
			base.Document.SetModified(true);
		}

		private void OnExpandAllExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			((GridView)this.mainView).ExpandAllGroups();
		}

		private void OnCollapseAllExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			((GridView)this.mainView).CollapseAllGroups();
		}

		/// <summary>
		/// Resets every row inside one batched update and marks the document modified.
		/// </summary>
		private void OnResetOperationExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			this.mainView.BeginUpdate();
			this.mainView.BeginDataUpdate();
			try
			{
				foreach (object obj in this.gridContent.Rows)
				{
					SchemaComparisonControl.ResetOperationToDefault((DataRow)obj);
				}
				base.Document.SetModified(true);
			}
			finally
			{
				this.mainView.EndDataUpdate();
				this.mainView.EndUpdate();
			}
		}

		/// <summary>
		/// Enabled only when at least one row's object is modified; the loop stops at the first one
		/// found.
		/// </summary>
		private void OnResetOperationQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			if (!command.Visible)
			{
				command.Visible = true;
			}
			command.Enabled = false;
			foreach (object obj in this.gridContent.Rows)
			{
				SchemaComparisonObject schemaComparisonObject = ((DataRow)obj)["Object"] as SchemaComparisonObject;
				if (schemaComparisonObject != null && schemaComparisonObject.IsModified)
				{
					command.Enabled = true;
					return;
				}
			}
		}

		private void OnComparisonFilterQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			command.Visible = false;
		}

		private void OnGroupByListQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			if (!this.IsValidComparison)
			{
				command.Enabled = false;
				return;
			}
			command.Enabled = true;
			IListCommand listCommand = (IListCommand)command;
			listCommand.LoadAction = delegate(IListCommandLoadParams p)
			{
				p.Items = new string[]
				{
					CompareSR.Status,
					CompareSR.GroupByObjectType,
					GlossaryRes.Operation,
					CompareSR.NoGroups
				};
			};
			listCommand.SelectedItem = this.GetGroupingCaption(this.groupMode);
		}

		/// <summary>
		/// The parameter is the selected caption from the list, turned back into a grouping mode.
		/// </summary>
		private void OnGroupByListExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			this.groupMode = this.GetGroupingMode(parameter.ToString());
			this.mainView.SetGroupMode(this.groupMode);
			base.Document.SetModified(true);
		}

		/// <summary>
		/// Shown and enabled only when a refresh is allowed, a comparison exists and its options do
		/// not disable dependency analysis.
		/// </summary>
		private void OnScriptPreviewQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			command.Visible = (command.Enabled = (base.CanRefresh() && this.Comparison != null && !SytaTorUtils.GetOptionValue<bool>(this.Comparison.Options, "DisableDependencyAnalysis", false)));
		}

		private void OnScriptPreviewExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			IToolWindow toolWindow = ServiceManager.Windows.FindToolWindow(ToolWindows.ScriptPreview);
			toolWindow.Show();
		}

		private void OnFormatDdlQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			command.Enabled = true;
			command.Checked = this.formatDdl;
		}

		private void OnFormatDdlExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			this.formatDdl = !this.formatDdl;
			this.UpdateDetails();
		}

		/// <summary>
		/// Visible when either side of the focused object is a table; with no focused row it is
		/// hidden, and when the handle is valid but has no data row the visibility is left as it
		/// was.
		/// </summary>
		private void OnSortColumnsQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			if (this.mainView.FocusedRowHandle < 0)
			{
				command.Visible = false;
			}
			else
			{
				DataRow dataRow = this.mainView.GetDataRow(this.mainView.FocusedRowHandle);
				if (dataRow != null)
				{
					SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)dataRow["Object"];
					command.Visible = (schemaComparisonObject.Source != null && schemaComparisonObject.SourceType == "Table" || schemaComparisonObject.Target != null && schemaComparisonObject.TargetType == "Table");
				}
			}
			command.Enabled = true;
			command.Checked = this.sortColumns;
		}

		private void OnSortColumnsExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			this.sortColumns = !this.sortColumns;
			this.UpdateDetails();
		}

		/// <summary>
		/// Flips hex view, keeps the toolbar button's pushed state in step, then redraws the DDL.
		/// </summary>
		private void OnHexViewExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			this.hexView = !this.hexView;
			((SchemaComparisonDetailsPanel)this.DetailsToolbar).SetHexPushed(this.hexView);
			this.UpdateDetails();
		}

		private void OnHexViewQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			command.Enabled = (command.Visible = true);
			command.Checked = this.hexView;
		}

		/// <summary>
		/// Enables and shows the command only when exactly one row is selected and the chosen
		/// side's object has a location; in every other case the command's state is left as it was.
		/// </summary>
		private void OnEditProjectItemQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			if (this.mainView.GetSelectedRows().Length != 1)
			{
				return;
			}
			bool flag = command.Name == "ComparisonEditProjectSourceItem";
			DataRow dataRow = this.mainView.GetDataRow(this.mainView.FocusedRowHandle);
			if (dataRow != null & this.mainView.IsDataRow(this.mainView.FocusedRowHandle))
			{
				SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)dataRow["Object"];
				IDbObject dbObject = flag ? schemaComparisonObject.Source : schemaComparisonObject.Target;
				if (dbObject != null && dbObject.Location != null)
				{
					command.Visible = (command.Enabled = true);
				}
			}
		}

		/// <summary>
		/// Opens the file at the object's location in its Code view and places the caret at the
		/// start of the object's text span.
		/// </summary>
		private void OnEditProjectItemExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			bool flag = command.Name == "ComparisonEditProjectSourceItem";
			DataRow dataRow = this.mainView.GetDataRow(this.mainView.FocusedRowHandle);
			if (dataRow != null && this.mainView.IsDataRow(this.mainView.FocusedRowHandle))
			{
				SchemaComparisonObject schemaComparisonObject = (SchemaComparisonObject)dataRow["Object"];
				IDbObject dbObject = flag ? schemaComparisonObject.Source : schemaComparisonObject.Target;
				if (dbObject != null && dbObject.Location != null)
				{
					IDocumentWindow documentWindow = ServiceManager.UIShell.OpenEditor(dbObject.Location.Moniker, base.Document.DocumentFactoryId, new DocumentData
					{
						View = "Code"
					}, true);
					if (documentWindow != null)
					{
						ITextEditor textEditor = documentWindow.Document.Window.Views.Find("Code").Control as ITextEditor;
						if (textEditor != null)
						{
							textEditor.CaretPosition = dbObject.Location.TextSpan.Start;
						}
					}
				}
			}
		}

		/// <summary>
		/// The objects filter command is checked while the type filter panel is visible.
		/// </summary>
		private void OnObjectsFilterQueryStatus(ICommand command, ref CommandStatus status, object parameter)
		{
			command.Checked = this.typeFilterSelector.Visible;
			command.Visible = true;
			status = default(CommandStatus);
		}

		private void OnObjectsFilterExecute(ICommand command, ref CommandStatus status, object parameter)
		{
			this.ToggleFilterControl();
			command.Checked = this.typeFilterSelector.Visible;
			status = default(CommandStatus);
		}

		private void OnTypeFilterChanged(object sender, EventArgs e)
		{
			base.OnFilterChanged(sender, e);
		}

		private void OnCloseFilterControl(object sender, EventArgs e)
		{
			this.ToggleFilterControl();
		}
	}
}
