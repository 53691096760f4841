/*
 * Checks evaluation and time limits, shows and hides the evaluation form, and records starts.
 */
namespace EvaluationPolicy {
    internal interface IEvaluationPolicy {
        bool IsEvaluationMode();
        bool IsTimeLimited();
        bool CanRefreshId();
        void ShowEvaluationForm();
        void HideEvaluationForm();
        /// <summary>
        /// Callers that omit setSilently pass false.
        /// </summary>
        void RecordStart(bool setSilently = false);
    }
}
