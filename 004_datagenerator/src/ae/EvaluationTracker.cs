using Devart.Shell.Common;

namespace ae
{
	internal class EvaluationTracker
	{
		public void anr(string edition)
		{
			Tracer.WriteLine("License activated for edition '" + edition + "'; a restart is required to apply it.");
		}
	}
}
