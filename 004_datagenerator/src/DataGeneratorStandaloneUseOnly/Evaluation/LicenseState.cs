namespace Devart.SytaTor.Trial
{
    /// <summary>
    /// Defines when the Trial Form is displayed.
    /// </summary>
    public enum ShowEvaluationFormMode
    {
        /// <summary>
        /// The Trial form will not be displayed.
        /// </summary>
        Never = 0,

        /// <summary>
        /// The Trial form will be displayed at every start-up.
        /// </summary>
        EveryStart = 1,
        /// <summary>
        /// The Trial form will be displayed when the evaluation has expired.
        /// </summary>
        WhenEvaluationExpired = 2
    }
}
