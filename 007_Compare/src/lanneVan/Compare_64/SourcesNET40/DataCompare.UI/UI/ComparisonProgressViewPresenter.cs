/*
 * Drives the progress panel shown while a data synchronization or script generation runs. The
 * constructor builds a single task row, exposed through DataSource, whose description depends on
 * the synchronization type. OnReady attaches the control and shows it, and the Progress overloads
 * update the task rows. Hide, or a confirmed Cancel, detaches the control and drops the operation
 * reference, after which IsRunning reports false.
 */
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AsyncOperation = Devart.Shell.Common.AsyncOperation.AsyncOperation;

namespace gVDj
{
	internal class DataSynchronizationProgressViewPresenter : IComparisonProgressViewPresenter, IProgressControlPresenter
	{
		private ProgressControl progressControl;

		private DataSynchronization synchronization;

		private BindingList<TaskViewModel> tasks;

		private Image loadingImage;

		/// <summary>
		/// Any other type throws, so callers must pass Synchronization, SynchronizationScript or
		/// MigrationScript; both script types get the same generating-script row.
		/// </summary>
		public DataSynchronizationProgressViewPresenter(SynchronizeType syncType, DataSynchronization syncTask)
		{
			synchronization = syncTask;
			loadingImage = UiUtils.LoadingCircle;
			switch (syncType)
			{
				case SynchronizeType.Synchronization:
					tasks = new BindingList<TaskViewModel>(new TaskViewModel[1]
					{
						new TaskViewModel
						{
							Description = Devart.SytaTor.CompareSR.Populating
						}
					});
					break;
				case SynchronizeType.SynchronizationScript:
				case SynchronizeType.MigrationScript:
					tasks = new BindingList<TaskViewModel>(new TaskViewModel[1]
					{
						new TaskViewModel
						{
							Description = Devart.SytaTor.CompareSR.GeneratingScript
						}
					});
					break;
				default:
					throw new InvalidOperationException($"Unknown the {syncType} synchronization type.");
			}
		}

		public BindingList<TaskViewModel> DataSource => tasks;

		private bool IsHidden()
		{
			return progressControl == null;
		}

		/// <summary>
		/// A null operation, as after Hide, counts as not running.
		/// </summary>
		private bool IsRunning()
		{
			if (synchronization != null)
			{
				return !((AsyncOperation)synchronization).IsDone;
			}
			return false;
		}

		public void Cancel()
		{
			// Confirmation is asked only while the operation runs. IsRunning is checked again
			// after the dialog because the operation may finish while the question is open.
			if (IsRunning() && ServiceManager.Messages.AskQuestion(((Control)progressControl).FindForm(), Devart.SytaTor.SR.CancelOperationQuestion))
			{
				if (IsRunning())
				{
					((AsyncOperation)synchronization).Cancel();
				}
				Hide();
			}
		}

		public void OnReady(ProgressControl stateControl)
		{
			progressControl = stateControl;
			progressControl.ElapsedEnabled = true;
			progressControl.Presenter = this;
			progressControl.Title = Devart.SytaTor.CompareSR.DataSynchronization;
			progressControl.OnReady();
			progressControl.SetHeight(156);
			((Control)progressControl).Visible = true;
		}

		public void Hide()
		{
			// Later calls do nothing once the control has been detached.
			if (!IsHidden())
			{
				progressControl.Stop();
				progressControl.Presenter = null;
				((Control)progressControl).Visible = false;
				progressControl = null;
				synchronization = null;
			}
		}

		public void Progress(ProgressEventArgs args)
		{
			// Sets the position on the last row with Running status. Last throws if no row is
			// running yet, so the ComparisonProgressEventArgs overload must mark a row first.
			tasks.Last((TaskViewModel t) => t.Status == TaskState.Running).Position = (int)args.Progress;
		}

		public void Progress(ComparisonProgressEventArgs args)
		{
			StringBuilder stringBuilder = new StringBuilder();
			TaskViewModel taskViewModel = tasks[args.TaskIndex];
			taskViewModel.Image = loadingImage;
			taskViewModel.Minimum = 0;
			taskViewModel.Maximum = 100;
			taskViewModel.Status = TaskState.Running;
			// Builds the processed count first, then the object name on a new line with the status
			// after a space. Without an object name, the status goes on its own line, unless
			// nothing comes before it.
			if (args.ObjectsCount > 0)
			{
				stringBuilder.Append(string.Format(Devart.SytaTor.CompareSR.Progress_ObjectsProcessed, args.ObjectsProcessed, args.ObjectsCount));
			}
			if (!string.IsNullOrEmpty(args.ProcessingObject))
			{
				stringBuilder.AppendLine();
				stringBuilder.Append(args.ProcessingObject);
			}
			if (!string.IsNullOrEmpty(args.ObjectStatus))
			{
				if (string.IsNullOrEmpty(args.ProcessingObject))
				{
					if (stringBuilder.Length > 0)
					{
						stringBuilder.AppendLine();
					}
				}
				else
				{
					stringBuilder.Append(' ');
				}
				stringBuilder.Append(args.ObjectStatus);
			}
			// An empty result leaves the previous description in place.
			if (stringBuilder.Length > 0)
			{
				taskViewModel.ProgressDescription = stringBuilder.ToString();
			}
		}

		public void Pause()
		{
			progressControl.Pause();
		}

		public void Resume()
		{
			progressControl.Resume();
		}

		public void Skip()
		{
			throw new NotSupportedException();
		}
	}
}
