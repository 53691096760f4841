/*
 * Choices for when an evaluation form is shown.
 */
namespace Devart.SytaTor.Trial
{
	#region Enums

	public enum ShowEvaluationFormMode
	{
		/// <summary>
		/// Zero is the enum's default value, so a mode that was never set reads as Never.
		/// </summary>
		Never = 0,

		EveryStart = 1,

		WhenEvaluationExpired = 2
	}
	#endregion
}
