/*
 * Drives the task list that a progress control shows while a schema or data comparison, a merge or
 * a synchronization runs. The constructor picks a fixed list of rows for the operation type, plus
 * a map from the comparison's task index to a row. OnReady then attaches the view, and the two
 * Progress overloads update the rows as events arrive. Hide detaches the view and drops the
 * comparison. Step events mark the earlier row complete and start the next one, while percentage
 * events move the current row's bar and remember the value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI;
using Devart.Shell;

namespace Devart.SytaTor.Compare;

public class DataComparisonProgressViewPresenter : IComparisonProgressViewPresenter, IProgressControlPresenter
{
	private ProgressControl progressForm;

	private DataComparison comparison;

	private Image okImage;

	private Image loading;

	/// <summary>
	/// Maps an incoming task index to a row of dataSource: element k serves TaskIndex k - 1, so
	/// TaskIndex -1 selects element 0.
	/// </summary>
	private int[] taskIndexes;

	/// <summary>
	/// Last percentage reported by Progress(ProgressEventArgs); a row started by a step event
	/// begins its bar at this value.
	/// </summary>
	private int previousPosition;

	/// <summary>
	/// Rows bound to the view; the constructor fixes how many there are and in what order.
	/// </summary>
	private readonly BindingList<TaskViewModel> dataSource;

	public BindingList<TaskViewModel> DataSource => dataSource;

	private bool IsClosed => progressForm == null;

	private bool IsComparisonRunning
	{
		get
		{
			if (comparison != null)
			{
				return comparison.IsRunning;
			}
			return false;
		}
	}

	public DataComparisonProgressViewPresenter(ComparisonOperationType operationType, DataComparison dataComparison)
	{
		comparison = dataComparison;
		okImage = ServiceManager.Images.GetImage(70);
		loading = UiUtils.LoadingCircle;
		switch (operationType)
		{
		case ComparisonOperationType.SchemaComparison:
		{
			TaskViewModel[] value = new TaskViewModel[5]
			{
				new TaskViewModel
				{
					Description = CompareSR.OpeningConnections
				},
				new TaskViewModel
				{
					Description = CompareSR.ComparisonOperation_SourceDescribing
				},
				new TaskViewModel
				{
					Description = CompareSR.ComparisonOperation_TargetDescribing
				},
				new TaskViewModel
				{
					Description = CompareSR.ComparisonOperation_Mapping
				},
				new TaskViewModel
				{
					Description = CompareSR.ComparisonOperation_Comparing,
					AllowSkip = true
				}
			};
			dataSource = new BindingList<TaskViewModel>((IList<TaskViewModel>)value);
			// Row 2, target describing, has no entry because Progress fills it together with row
			// 1. For example, TaskIndex 0 reads element 1 and selects row 1, and TaskIndex 1 reads
			// element 2 and jumps to mapping row 3.
			taskIndexes = new int[4] { 0, 1, 3, 4 };
			break;
		}
		case ComparisonOperationType.DataComparison:
			// ReCreate adds a mapping row between connecting and comparing; any other reset type
			// shows only those two steps.
			if (comparison.Mapper.ResetMapType == ResetMapType.ReCreate)
			{
				TaskViewModel[] value = new TaskViewModel[3]
				{
					new TaskViewModel
					{
						Description = CompareSR.OpeningConnections
					},
					new TaskViewModel
					{
						Description = CompareSR.ComparisonOperation_Mapping
					},
					new TaskViewModel
					{
						Description = CompareSR.ComparisonOperation_Comparing,
						AllowSkip = true
					}
				};
				dataSource = new BindingList<TaskViewModel>((IList<TaskViewModel>)value);
				taskIndexes = new int[3] { 0, 1, 2 };
			}
			else
			{
				TaskViewModel[] value = new TaskViewModel[2]
				{
					new TaskViewModel
					{
						Description = CompareSR.OpeningConnections
					},
					new TaskViewModel
					{
						Description = CompareSR.ComparisonOperation_Comparing,
						AllowSkip = true
					}
				};
				dataSource = new BindingList<TaskViewModel>((IList<TaskViewModel>)value);
				taskIndexes = new int[2] { 0, 1 };
			}
			break;
		case ComparisonOperationType.MergeOperation:
		{
			TaskViewModel[] value = new TaskViewModel[4]
			{
				new TaskViewModel
				{
					Description = CompareSR.OpeningConnections
				},
				new TaskViewModel
				{
					Description = CompareSR.ComparisonOperation_SourceDescribing
				},
				new TaskViewModel
				{
					Description = CompareSR.ComparisonOperation_TargetDescribing
				},
				new TaskViewModel
				{
					Description = CompareSR.ComparisonOperation_Mapping
				}
			};
			dataSource = new BindingList<TaskViewModel>((IList<TaskViewModel>)value);
			// As for schema comparison, row 2 is skipped because it is updated alongside row 1.
			taskIndexes = new int[3] { 0, 1, 3 };
			break;
		}
		case ComparisonOperationType.Synchronization:
		{
			TaskViewModel[] value = new TaskViewModel[2]
			{
				new TaskViewModel
				{
					Description = CompareSR.OpeningConnections
				},
				new TaskViewModel
				{
					Description = CompareSR.ComparisonOperation_Mapping
				}
			};
			dataSource = new BindingList<TaskViewModel>((IList<TaskViewModel>)value);
			taskIndexes = new int[2] { 0, 1 };
			break;
		}
		default:
			// Any operation type not listed has no row layout, so construction fails.
			throw new InvalidOperationException($"Unknown the {operationType} operation type.");
		}
	}

	/// <summary>
	/// After this, IsClosed and IsComparisonRunning are both false, so Pause, Resume, Cancel and
	/// Skip do nothing.
	/// </summary>
	public void Hide()
	{
		if (!IsClosed)
		{
			progressForm.Stop();
			progressForm.Presenter = null;
			progressForm.Visible = false;
			progressForm = null;
			comparison = null;
		}
	}

	public void Pause()
	{
		if (!IsClosed)
		{
			progressForm.Pause();
		}
	}

	public void Resume()
	{
		if (!IsClosed)
		{
			progressForm.Resume();
		}
	}

	public void Cancel()
	{
		// The question is only asked while a comparison runs; the second check covers the
		// comparison finishing while the question was open.
		if (IsComparisonRunning && ServiceManager.Messages.AskQuestion(progressForm.FindForm(), SR.CancelOperationQuestion))
		{
			if (IsComparisonRunning)
			{
				comparison.Cancel();
			}
			Hide();
		}
	}

	public void Skip()
	{
		if (IsComparisonRunning)
		{
			comparison.Skip();
		}
	}

	/// <summary>
	/// Attaches the view and makes it visible; until this runs, Pause, Resume and Hide are no-ops.
	/// </summary>
	public void OnReady(ProgressControl view)
	{
		progressForm = view;
		progressForm.ElapsedEnabled = true;
		progressForm.Presenter = this;
		progressForm.Title = UISR.DataComparison;
		progressForm.OnReady();
		progressForm.SetHeight(308);
		progressForm.Visible = true;
	}

	public void Progress(ComparisonProgressEventArgs e)
	{
		// Resolves the row for this step. For example, with schema comparison and TaskIndex 1,
		// element 2 is 3, the mapping row.
		int num = taskIndexes[e.TaskIndex + 1];
		// Any row before the new one is marked complete if it was still active, clearing its text
		// and showing the OK image.
		if (num > 0)
		{
			TaskViewModel taskViewModel = dataSource[num - 1];
			if (taskViewModel.Status == TaskState.Active)
			{
				taskViewModel.ProgressDescription = string.Empty;
				taskViewModel.Image = okImage;
				taskViewModel.Status = TaskState.Complete;
			}
			// When the finished row is a describing row, its partner before it is closed too. In
			// the schema example, num 3 completes target row 2 and then source row 1 if that is
			// still active.
			if (IsDescribing(taskViewModel) && dataSource[num - 2].Status == TaskState.Active)
			{
				taskViewModel = dataSource[num - 2];
				taskViewModel.ProgressDescription = string.Empty;
				taskViewModel.Image = okImage;
				taskViewModel.Status = TaskState.Complete;
			}
		}
		TaskViewModel taskViewModel2 = dataSource[num];
		taskViewModel2.Image = loading;
		taskViewModel2.Minimum = 0;
		taskViewModel2.Maximum = 100;
		// The new row starts from the last reported percentage rather than zero.
		taskViewModel2.Position = previousPosition;
		// A describing step drives two rows: this source row and the target row right after it.
		if (IsDescribing(taskViewModel2))
		{
			// A null SourceDescribeInfo does not equal 100, so the row stays active with an empty
			// description.
			if (e.SourceDescribeInfo?.Position == 100)
			{
				taskViewModel2.ProgressDescription = string.Empty;
				taskViewModel2.Image = okImage;
				taskViewModel2.Status = TaskState.Complete;
			}
			else
			{
				taskViewModel2.ProgressDescription = GetDescription(e.SourceDescribeInfo);
				taskViewModel2.Status = TaskState.Active;
			}
			// Moves to the target row; from here on taskViewModel2 refers to it, including in the
			// skip check below.
			taskViewModel2 = dataSource[num + 1];
			if (e.TargetDescribeInfo?.Position == 100)
			{
				taskViewModel2.ProgressDescription = string.Empty;
				taskViewModel2.Image = okImage;
				taskViewModel2.Status = TaskState.Complete;
			}
			else
			{
				taskViewModel2.Image = loading;
				taskViewModel2.Minimum = 0;
				taskViewModel2.Maximum = 100;
				taskViewModel2.Status = TaskState.Active;
				taskViewModel2.ProgressDescription = GetDescription(e.TargetDescribeInfo);
			}
		}
		else
		{
			taskViewModel2.Status = TaskState.Active;
			StringBuilder stringBuilder = new StringBuilder();
			// Builds text such as the processed-of-count message followed by the object name and,
			// after a space, its status.
			if (e.ObjectsCount > 0)
			{
				stringBuilder.Append(string.Format(CompareSR.Progress_ObjectsProcessed, e.ObjectsProcessed, e.ObjectsCount));
			}
			if (!string.IsNullOrEmpty(e.ProcessingObject))
			{
				stringBuilder.Append(e.ProcessingObject);
			}
			if (!string.IsNullOrEmpty(e.ObjectStatus))
			{
				stringBuilder.Append(' ');
				stringBuilder.Append(e.ObjectStatus);
			}
			// Only non-empty text replaces the description, so the earlier text stays when an
			// event carries nothing new.
			if (stringBuilder.Length > 0)
			{
				taskViewModel2.ProgressDescription = stringBuilder.ToString();
			}
		}
		// CanSkip is refreshed only on rows created with AllowSkip, and only while the comparison
		// runs.
		if (taskViewModel2.AllowSkip && IsComparisonRunning)
		{
			taskViewModel2.CanSkip = comparison.CanSkip;
		}
	}

	/// <summary>
	/// Applies a percentage to the last active row, or to the last completed row when none is
	/// active. It records the value so the next step's row starts there.
	/// </summary>
	public void Progress(ProgressEventArgs e)
	{
		TaskViewModel taskViewModel = DataSource.LastOrDefault((TaskViewModel t) => t.Status == TaskState.Active);
		if (taskViewModel == null)
		{
			// Last throws when no row is active or complete, so a step event must have set a row's
			// state first.
			taskViewModel = DataSource.Last((TaskViewModel t) => t.Status == TaskState.Complete);
		}
		// The cast truncates the progress value; for example, 42.9 becomes 42.
		taskViewModel.Position = (previousPosition = (int)e.Progress);
		if (taskViewModel.AllowSkip && IsComparisonRunning)
		{
			taskViewModel.CanSkip = comparison.CanSkip;
		}
	}

	/// <summary>
	/// Turns an internal object type name into a glossary caption. Several related names share one
	/// caption, null or empty gives an empty string, and unknown names come back unchanged.
	/// </summary>
	private static string LoadObjectTypeName(string typeName)
	{
		if (string.IsNullOrEmpty(typeName))
		{
			return string.Empty;
		}
		switch (typeName)
		{
		case "ConstraintColumns":
			return GlossaryRes.Constants;
		case "IndexColumn":
			return GlossaryRes.Indexes;
		case "PartitionInfo":
			return GlossaryRes.PartitionInfo;
		case "Partition":
		case "IndexPartition":
		case "PartitionColumn":
		case "IndexPartitionColumn":
		case "IndexSubPartitionColumn":
		case "IndexPartitionInfo":
			return GlossaryRes.Partitions;
		case "Template":
			return GlossaryRes.Template;
		case "SubPartitionColumn":
			return GlossaryRes.SubPartitions;
		case "IlmPolicy":
			return GlossaryRes.IlmPolicy;
		case "IndexOrganizationInfo":
		case "IndexOrganizationStorage":
			return GlossaryRes.IndexOrganizationInfo;
		case "SupplementalLog":
		case "SupplementalLogColumns":
			return GlossaryRes.Logs;
		case "ExtendedProperties":
			return GlossaryRes.ExtendedProperties;
		case "ExtendedIndexProperty":
			return GlossaryRes.ExtendedIndexProperties;
		case "ExtendedConstraintProperty":
			return GlossaryRes.ExtendedConstraintProperty;
		case "ExtendedParameterProperty":
			return GlossaryRes.ExtendedParameterProperty;
		case "ProcMainSource":
		case "ProcNumberedSource":
			return GlossaryRes.ProcNumberedSource;
		case "Statistics":
			return GlossaryRes.Statistics;
		case "ServiceContractUsages":
			return GlossaryRes.Services;
		case "SearchProperty":
		case "SearchPropertyList":
			return GlossaryRes.SearchPropertyList;
		case "Event Notification Events":
		case "EventNotificationExtendedProperties":
			return GlossaryRes.EventNotifications;
		case "Columns":
			return GlossaryRes.Columns;
		case "ClusteredColumnsOfTable":
			return GlossaryRes.ClusteredColumnsOfTable;
		case "Dependencies":
			return GlossaryRes.Dependencies;
		case "XmlType":
			return GlossaryRes.XmlType;
		case "HashExpression":
			return GlossaryRes.HashExpression;
		case "Comment":
			return GlossaryRes.Comment;
		case "FlashbackArchive":
			return GlossaryRes.FlashbackArchive;
		case "ColumnComment":
			return GlossaryRes.ColumnComment;
		case "SpatialIndex":
			return GlossaryRes.SpatialIndex;
		case "SecurityPolicy":
		case "SecurityPolicyPredicate":
			return GlossaryRes.SecurityPolicy;
		case "XmlSelectiveIndexNamespace":
			return GlossaryRes.XmlSelectiveIndexNamespace;
		case "XmlSelectiveIndexPath":
			return GlossaryRes.XmlSelectiveIndexPath;
		case "XmlIndex":
			return GlossaryRes.XmlIndex;
		case "PlanGuide":
			return GlossaryRes.PlanGuide;
		case "ColumnMasterKey":
			return GlossaryRes.ColumnMasterKey;
		case "ColumnEncryptionKey":
			return GlossaryRes.ColumnEncryptionKey;
		case "ExternalTable":
			return GlossaryRes.ExternalTable;
		case "PostDeployment.sql":
			return GlossaryRes.PostDeployment;
		default:
			return typeName;
		}
	}

	/// <summary>
	/// Formats describe progress as group, optional subgroup, index range and object name. For
	/// example, a group that resolves to "Tables" with an empty subgroup, indexes 1 to 50 and
	/// object "dbo.Orders" gives "Tables (1-50): dbo.Orders". Without a group only the object name
	/// is returned, and a null argument gives an empty string.
	/// </summary>
	private static string GetDescription(DescribeProgressEventArgs data)
	{
		if (data == null)
		{
			return string.Empty;
		}
		StringBuilder stringBuilder = new StringBuilder();
		string text = LoadName(data.GroupName);
		if (!string.IsNullOrEmpty(text))
		{
			stringBuilder.Append(text);
			text = LoadName(data.SubGroupName);
			if (!string.IsNullOrEmpty(text))
			{
				stringBuilder.Append(' ').Append(text);
			}
			stringBuilder.Append($" ({data.IndexFrom}-{data.IndexTo})");
		}
		if (!string.IsNullOrEmpty(data.ObjectName))
		{
			if (stringBuilder.Length > 0)
			{
				stringBuilder.Append(": ");
			}
			stringBuilder.Append(data.ObjectName);
		}
		return stringBuilder.ToString();
		// Looks the key up as a type resource first. When the lookup returns the key itself, it
		// falls back to the glossary map above.
		static string LoadName(string stringResKey)
		{
			string text2 = SytaTorUtils.GetStringResourceByType(stringResKey, true);
			if (text2 == stringResKey)
			{
				text2 = LoadObjectTypeName(stringResKey);
			}
			return text2;
		}
	}

	/// <summary>
	/// Identifies describing rows by reference identity of their Description against the resource
	/// strings the constructor assigned, not by comparing text.
	/// </summary>
	private static bool IsDescribing(TaskViewModel task)
	{
		return ReferenceEquals(task.Description, CompareSR.ComparisonOperation_SourceDescribing) || ReferenceEquals(task.Description, CompareSR.ComparisonOperation_TargetDescribing);
	}
}
