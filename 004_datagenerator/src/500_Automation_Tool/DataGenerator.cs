/*
 * Enumerates license test cases, each trial edition paired with an expired variant, and declares a
 * validator contract.
 */
namespace Devart.Trial.Test
{
	public enum TestType
	{
		TrialEnt,
		TrialEntExpired,
		TrialPro,
		TrialProExpired,
		TrialStd,
		TrialStdExpired,
		Enterprise,
		Professional,
		Standard,
		Express,
	}
}

namespace App.Licensing
{
	interface ILicenseValidator
	{
		void Refresh();
		void Reset();
		/// <summary>
		/// Calling this without an argument passes false.
		/// </summary>
		void SetOfflineMode(bool offline = false);
		bool IsValid();
	}
}
