/*
 * Sorts Severity values by their ordering. Cancel covers QueryInput up to Warning, warning covers
 * Warning up to Error, and error is Error or anything above it.
 */
namespace Devart.Shell.Core.Runtime {
  public static class SeverityExtensions {
    public static bool IsOK(this Severity severity) {
      return severity == Severity.OK;
    }

    public static bool IsCancel(this Severity severity) {
      return severity >= Severity.QueryInput && severity < Severity.Warning;
    }

    public static bool IsWarning(this Severity severity) {
      return severity >= Severity.Warning && severity < Severity.Error;
    }

    public static bool IsError(this Severity severity) {
      return severity >= Severity.Error;
    }
  }
}
