/*
 * Outcome of a project update, with None as the zero default.
 */
namespace Devart.Shell
{
    public enum ProjectUpdateResult
    {
        None,
        Succeeded,
        Failed,
        Canceled,
        Skipped
    }
}
