/*
 * Shows the progress of a schema synchronization or script generation as a single step on a
 * ProgressControl. The constructor builds the one-step list for the type and throws for any type
 * it does not handle. OnReady attaches the control. The TaskIndex overload of Progress marks a
 * step running and sets its text, and the percentage overload sets the position of the last
 * running step. Hide detaches the control and drops the synchronization.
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

namespace Devart.SytaTor.Compare.UI.Presenters
{
	internal class SynchronizationProgressPresenter : IComparisonProgressViewPresenter, IProgressControlPresenter
	{
		private ProgressControl progressControl;
		private SchemaSynchronization synchronization;
		private BindingList<TaskViewModel> tasks;
		private Image runningImage;
		public SynchronizationProgressPresenter(SynchronizeType type, SchemaSynchronization synchronization)
		{
			this.synchronization = synchronization;
			this.runningImage = UiUtils.LoadingCircle;
			switch (type)
			{
				case SynchronizeType.Synchronization:
					this.tasks = new BindingList<TaskViewModel>(new TaskViewModel[]
					{
						new TaskViewModel
						{
							Description = CompareSR.Synchronizing
						}
					});
					return;
				case SynchronizeType.DatabaseToScript:
				case SynchronizeType.ScriptToDatabase:
					this.tasks = new BindingList<TaskViewModel>(new TaskViewModel[]
					{
						new TaskViewModel
						{
							Description = CompareSR.GeneratingScript
						}
					});
					return;
				default:
					throw new InvalidOperationException(string.Format("Unknown the {0} synchronization type.", type));
			}
		}
		public BindingList<TaskViewModel> DataSource
		{
			get
			{
				return this.tasks;
			}
		}
		private bool IsHidden
		{
			get
			{
				return this.progressControl == null;
			}
		}
		private bool IsRunning
		{
			get
			{
				// Running means a synchronization is attached and not yet done; Hide clears the
				// reference, so this becomes false afterwards.
				return this.synchronization != null && !this.synchronization.IsDone;
			}
		}
		public void Cancel()
		{
			if (this.IsRunning && Devart.Shell.ServiceManager.Messages.AskQuestion(this.progressControl.FindForm(), SR.CancelOperationQuestion))
			{
				// Rechecked because the synchronization can finish while the question waits for an
				// answer.
				if (this.IsRunning)
				{
					this.synchronization.Cancel();
				}
				this.Hide();
			}
		}
		public void Hide()
		{
			if (this.IsHidden)
			{
				return;
			}
			this.progressControl.Stop();
			this.progressControl.Presenter = null;
			this.progressControl.Visible = false;
			this.progressControl = null;
			this.synchronization = null;
		}
		public void OnReady(ProgressControl control)
		{
			this.progressControl = control;
			this.progressControl.ElapsedEnabled = true;
			this.progressControl.Presenter = this;
			this.progressControl.Title = CompareSR.SchemaSynchronization;
			this.progressControl.OnReady();
			this.progressControl.SetHeight(156);
			this.progressControl.Visible = true;
		}
		public void Progress(ProgressEventArgs args)
		{
			// Last throws InvalidOperationException when no step is Running, so the TaskIndex
			// overload must have started a step first.
			TaskViewModel task = this.tasks.Last((TaskViewModel t) => t.Status == TaskState.Running);
			task.Position = (int)args.Progress;
		}
		public void Progress(ComparisonProgressEventArgs args)
		{
			TaskViewModel task = this.tasks[args.TaskIndex];
			task.Image = this.runningImage;
			task.Minimum = 0;
			task.Maximum = 100;
			task.Status = TaskState.Running;
			StringBuilder description = new StringBuilder();
			// Builds the processed/total counts first. The object name follows on a new line, and
			// the status comes after it with a space, or on its own line when there is no object.
			// With no count and no object, the status is the whole text.
			if (args.ObjectsCount > 0L)
			{
				description.Append(string.Format(CompareSR.Progress_ObjectsProcessed, args.ObjectsProcessed, args.ObjectsCount));
			}
			if (!string.IsNullOrEmpty(args.ProcessingObject))
			{
				description.AppendLine();
				description.Append(args.ProcessingObject);
			}
			if (!string.IsNullOrEmpty(args.ObjectStatus))
			{
				if (string.IsNullOrEmpty(args.ProcessingObject))
				{
					if (description.Length > 0)
					{
						description.AppendLine();
					}
				}
				else
				{
					description.Append(' ');
				}
				description.Append(args.ObjectStatus);
			}
			// Empty text leaves the previous description in place.
			if (description.Length > 0)
			{
				task.ProgressDescription = description.ToString();
			}
		}
		public void Pause()
		{
			if (this.progressControl != null)
			{
				this.progressControl.Pause();
			}
		}
		public void Resume()
		{
			if (this.progressControl != null)
			{
				this.progressControl.Resume();
			}
		}
		public void Skip()
		{
			throw new NotSupportedException();
		}
	}
}
