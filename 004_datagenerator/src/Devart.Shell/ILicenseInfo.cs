namespace Devart.Shell
{
	public interface ILicenseInfo
	{
		string HardwareId { get; }

		int EvaluationCurrent { get; }

		int EvaluationDaysLeft { get; }

		int EvaluationDays { get; }

		bool EvaluationEnabled { get; }

		bool EvaluationExpired { get; }

		ILicenseOwner Owner { get; }

		bool Licensed { get; }

		string EvaluationText { get; }

		void ValidateLicense(bool silenceTrial = true);
	}
}
