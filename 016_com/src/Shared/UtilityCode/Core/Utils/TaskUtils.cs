/*
 * Routes exceptions, including those from faulted tasks, to one of two places. Most go to the
 * service manager's global handler. When an error provider is given and the error report service
 * classes the exception as a message, it is added to that provider as a general error instead.
 */
using System;
using System.Threading.Tasks;
using Devart.Shell.Core;

namespace Devart.Shell.Core.Utils {
  public static class TaskUtils {
    public static bool HandleException(Exception exception, object sender) {
      return HandleException(exception, null, sender);
    }

    public static bool HandleException(Exception exception, IErrorProvider errorProvider, object sender) {
      if(exception == null)
        return false;

      // Aggregates are unwrapped recursively, and each inner exception is handled on its own. The
      // result is true whatever the inner calls return.
      var aggregateException = exception as AggregateException;
      if(aggregateException != null) {
        foreach(var ex in aggregateException.InnerExceptions) {
          HandleException(ex, errorProvider, sender);
        }

        return true;
      }

      if(errorProvider == null || !ServiceManager.GetService<IErrorReportService>().IsMessageException(sender, exception)) {
        ServiceManager.HandleException(sender, exception);
        return true;
      }

      Action addError = () => errorProvider.AddError(ErrorCategory.GeneralError, exception.Message, null, TextSpan.Empty);
      // AddError is marshalled through SyncInvoke whenever the caller is not on the required
      // thread.
      if(ServiceManager.SyncInvoke.InvokeRequired) {
        ServiceManager.SyncInvoke.Invoke(addError, null);
      }
      else {
        addError();
      }

      return true;
    }

    public static void HandleException(this Task t, object sender) {
      HandleException(t, null, sender);
    }

    public static void HandleException(this Task t, IErrorProvider errorProvider, object sender) {
      // A task that has not faulted has a null Exception, so nothing runs. Handle rethrows only
      // inner exceptions whose predicate returns false, and the predicate here returns false only
      // for null.
      t.Exception?.Handle(e => HandleException(e, errorProvider, sender));
    }
  }
}
