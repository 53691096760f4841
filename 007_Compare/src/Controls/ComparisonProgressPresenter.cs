/*
 * Drives a ProgressControl that shows a schema comparison as a list of steps, bound to the control
 * through DataSource. The constructor picks the step list for the operation type and splits 100
 * percent evenly across the steps. OnReady attaches the control. The two Progress overloads then
 * move steps from Running to Complete and push a never-decreasing overall percentage to the
 * progress bar. Describe events are turned into text through resource and glossary lookups of
 * group names. Hide detaches the control and drops the comparison, after which Pause, Resume and
 * Hide do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI;
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.Presenters
{
    internal class ComparisonProgressPresenter : IComparisonProgressViewPresenter, IProgressControlPresenter
    {
        /// <summary>
        /// Null until OnReady and again after Hide; IsHidden is derived from it.
        /// </summary>
        private ProgressControl progressControl;
        /// <summary>
        /// Indexed directly by TaskIndex in Progress, so its order must match the steps the
        /// comparison reports.
        /// </summary>
        private BindingList<TaskViewModel> tasks;
        private SchemaComparison schemaComparison;
        private Image completeImage;
        private Image runningImage;
        /// <summary>
        /// Percent share of one step, from integer division: 20 for five steps, 33 for three, 50
        /// for two, so three steps top out at 99.
        /// </summary>
        private int taskWeight;
        /// <summary>
        /// Highest percentage shown so far; UpdateOverallProgress only ever raises it.
        /// </summary>
        private int overallProgress;
        public ComparisonProgressPresenter(ComparisonOperationType type, SchemaComparison comparison)
        {
            schemaComparison = comparison;
            completeImage = ServiceManager.Images.GetImage(70);
            // Each step gets the running image when it starts, and the complete image replaces it
            // when the step completes.
            runningImage = UiUtils.LoadingCircle;
            // Each operation type gets its own step list. Comparison is the only list with the
            // source and target describing steps that Progress handles as a pair.
            switch (type)
            {
                case ComparisonOperationType.Comparison:
                    tasks = new BindingList<TaskViewModel>(new TaskViewModel[]
                    {
                        new TaskViewModel()
                        {
                            Description = CompareSR.OpeningConnections
                        },
                        new TaskViewModel()
                        {
                            Description = CompareSR.ComparisonOperation_SourceDescribing
                        },
                        new TaskViewModel()
                        {
                            Description = CompareSR.ComparisonOperation_TargetDescribing
                        },
                        new TaskViewModel()
                        {
                            Description = CompareSR.ComparisonOperation_Mapping
                        },
                        new TaskViewModel()
                        {
                            Description = CompareSR.ComparisonOperation_ComparingSchemas
                        }
                    });
                    break;
                case ComparisonOperationType.OpenScriptComparison:
                    tasks = new BindingList<TaskViewModel>(new TaskViewModel[]
                    {
                        new TaskViewModel()
                        {
                            Description = CompareSR.OpeningConnections
                        },
                        new TaskViewModel()
                        {
                            Description = CompareSR.ComparisonOperation_ComparingSchemas
                        }
                    });
                    break;
                case ComparisonOperationType.ScriptComparison:
                    tasks = new BindingList<TaskViewModel>(new TaskViewModel[]
                    {
                        new TaskViewModel()
                        {
                            Description = CompareSR.OpeningConnections
                        },
                        new TaskViewModel()
                        {
                            Description = CompareSR.ComparisonOperation_Mapping
                        },
                        new TaskViewModel()
                        {
                            Description = CompareSR.ComparisonOperation_ComparingSchemas
                        }
                    });
                    break;
                case ComparisonOperationType.CloudComparison:
                    tasks = new BindingList<TaskViewModel>(new TaskViewModel[]
                    {
                        new TaskViewModel()
                        {
                            Description = CompareSR.OpeningConnections
                        },
                        new TaskViewModel()
                        {
                            Description = CompareSR.ComparisonOperation_Mapping
                        }
                    });
                    break;
            }
            taskWeight = 100 / tasks.Count;
        }
        public BindingList<TaskViewModel> DataSource
        {
            get
            {
                return tasks;
            }
        }
        private bool IsHidden
        {
            get
            {
                return progressControl == null;
            }
        }
        private bool IsRunning
        {
            get
            {
                // False once Hide clears schemaComparison, which makes Cancel do nothing
                // afterwards.
                return schemaComparison != null && schemaComparison.IsRunning;
            }
        }
        public void Cancel()
        {
            // Asks only while something is running, with the question parented to the control's
            // form.
            if (IsRunning && ServiceManager.Messages.AskQuestion(progressControl.FindForm(), SR.CancelOperationQuestion))
            {
                // Checked again because the comparison can finish while the question waits for an
                // answer. Hide runs either way once the user agrees.
                if (IsRunning)
                {
                    schemaComparison.Cancel();
                }
                Hide();
            }
        }
        public void OnReady(ProgressControl control)
        {
            // The control is stored first so Hide, Pause, Resume and progress updates can reach
            // it, and the settings are applied before it is made visible.
            progressControl = control;
            progressControl.ElapsedEnabled = true;
            progressControl.Presenter = this;
            progressControl.Title = UISR.SchemaComparison;
            progressControl.ShowOverallProgress = true;
            progressControl.OnReady();
            progressControl.SetHeight(308);
            progressControl.Visible = true;
        }
        public void Hide()
        {
            if (IsHidden)
            {
                return;
            }
            // Stops the control and unhooks this presenter before both references are dropped, so
            // a later Hide returns early.
            progressControl.Stop();
            progressControl.Presenter = null;
            progressControl.Visible = false;
            progressControl = null;
            schemaComparison = null;
        }
        public void Progress(ProgressEventArgs args)
        {
            // The current step's percentage is scaled into that step's share by
            // UpdateOverallProgress.
            UpdateOverallProgress((int)args.Progress);
        }
        public void Progress(ComparisonProgressEventArgs args)
        {
            // TaskIndex names the step that just finished, so the running step is the next one.
            // Example: TaskIndex -1 starts tasks[0] without completing anything, and TaskIndex 0
            // completes tasks[0] and starts tasks[1].
            int i = args.TaskIndex + 1;
            if (i > 0)
            {
                TaskViewModel task = tasks[i - 1];
                // Only a Running step is completed, so a repeated event leaves an already
                // completed step as it is.
                if (task.Status == TaskState.Running)
                {
                    task.ProgressDescription = string.Empty;
                    task.Image = completeImage;
                    task.Status = TaskState.Complete;
                }
            }
            TaskViewModel task2 = tasks[i];
            task2.Status = TaskState.Running;
            task2.Image = runningImage;
            // A describing step reports source and target together. The source info drives this
            // step and the target info drives the step after it, and each is marked complete when
            // its Position reaches 100.
            if (IsDescribingTask(task2))
            {
                // A null SourceDescribeInfo compares unequal to 100 and falls to the else branch,
                // where FormatDescribeInfo returns an empty string.
                if (args.SourceDescribeInfo?.Position == 100)
                {
                    task2.ProgressDescription = string.Empty;
                    task2.Image = completeImage;
                    task2.Status = TaskState.Complete;
                }
                else
                {
                    task2.ProgressDescription = FormatDescribeInfo(args.SourceDescribeInfo);
                }
                // The step after the current one is assumed to be the target describing step, as
                // in the Comparison list.
                task2 = tasks[i + 1];
                if (args.TargetDescribeInfo?.Position == 100)
                {
                    task2.ProgressDescription = string.Empty;
                    task2.Image = completeImage;
                    task2.Status = TaskState.Complete;
                }
                else
                {
                    task2.Status = TaskState.Running;
                    task2.Image = runningImage;
                    task2.ProgressDescription = FormatDescribeInfo(args.TargetDescribeInfo);
                }
            }
            else
            {
                // Other steps show the name of the object being processed.
                task2.ProgressDescription = args.ProcessingObject;
            }
            // Passing 0 counts only completed steps; a fraction of the running step comes only
            // from the other Progress overload.
            UpdateOverallProgress(0);
        }
        public void Pause()
        {
            if (IsHidden)
            {
                return;
            }
            progressControl.Pause();
        }
        public void Resume()
        {
            if (IsHidden)
            {
                return;
            }
            progressControl.Resume();
        }
        public void Skip()
        {
            throw new NotSupportedException();
        }
        private void UpdateOverallProgress(int task)
        {
            // Completed steps times taskWeight, plus the running step's percent scaled into one
            // share. Example with five steps: two complete and task 50 gives 2*20 + 50*20/100 =
            // 50.
            int num = Enumerable.Where<TaskViewModel>(tasks, (TaskViewModel t) => t.Status == TaskState.Complete).Count<TaskViewModel>() * taskWeight + task * taskWeight / 100;
            // Keeps the bar from moving back, for example when the step-index overload passes 0
            // after a partial percentage was already shown.
            if (num > overallProgress)
            {
                overallProgress = num;
            }
            progressControl.UpdateProgressBar(0, 100, overallProgress);
        }
        /// <summary>
        /// Builds text of the form "Group SubGroup: Object" from describe info. The subgroup is
        /// added only after a non-empty group, and the colon only when something comes before the
        /// object name.
        /// </summary>
        private static string FormatDescribeInfo(DescribeProgressEventArgs args)
        {
            if (args == null)
            {
                return string.Empty;
            }
            StringBuilder stringBuilder = new StringBuilder();
            string text = GetGroupDisplayName(args.GroupName);
            if (!string.IsNullOrEmpty(text))
            {
                stringBuilder.Append(text);
                text = GetGroupDisplayName(args.SubGroupName);
                if (!string.IsNullOrEmpty(text))
                {
                    stringBuilder.Append(' ').Append(text);
                }
            }
            if (!string.IsNullOrEmpty(args.ObjectName))
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(": ");
                }
                stringBuilder.Append(args.ObjectName);
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Maps internal group keys to glossary text. Keys not listed, including differently cased
        /// ones, come back unchanged, and null or empty gives an empty string.
        /// </summary>
        private static string GetGlossaryName(string groupName)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                return string.Empty;
            }
            switch (groupName)
            {
                case "ConstraintColumns":
                    return GlossaryRes.Constants;
                case "IndexColumn":
                    return GlossaryRes.Indexes;
                case "PartitionInfo":
                    return GlossaryRes.PartitionInfo;
                case "PartitionColumn":
                case "IndexPartitionInfo":
                case "IndexPartitionColumn":
                case "IndexSubPartitionColumn":
                case "IndexPartition":
                case "Partition":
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
            }
            return groupName;
        }
        private static string GetGroupDisplayName(string subGroupName)
        {
            // A lookup that returns its input unchanged is treated as having no resource, and the
            // glossary switch is tried instead.
            string stringResourceByType = SytaTorUtils.GetStringResourceByType(subGroupName, true);
            if (stringResourceByType == subGroupName)
            {
                stringResourceByType = GetGlossaryName(subGroupName);
            }
            return stringResourceByType;
        }
        private static bool IsDescribingTask(TaskViewModel v)
        {
            // Steps are recognized by their description text, so the constructor's descriptions
            // and this check must use the same resources.
            return v.Description == CompareSR.ComparisonOperation_SourceDescribing || v.Description == CompareSR.ComparisonOperation_TargetDescribing;
        }
    }
}
