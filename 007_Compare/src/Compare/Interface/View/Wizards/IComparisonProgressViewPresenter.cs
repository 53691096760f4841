/*
 * Presenter contract for a comparison progress view, taking progress reports of two event types
 * and the progress control once it is ready.
 */
using Devart.SytaTor.Controls;
using System;

namespace Devart.SytaTor.Compare
{
	public interface IComparisonProgressViewPresenter : IProgressControlPresenter
	{
		void Hide();

		void Pause();

		void Resume();

		void Progress(ComparisonProgressEventArgs e);

		void Progress(ProgressEventArgs e);

		void OnReady(ProgressControl view);
	}
}
