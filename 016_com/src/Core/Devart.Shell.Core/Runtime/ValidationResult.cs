/*
 * Immutable validation outcome pairing a Severity with a description. The private constructor
 * limits instances to the shared OK result, which has a null description, and to the error and
 * warning factories.
 */
namespace Devart.Shell.Core.Runtime {
  public class ValidationResult : IResult {
    readonly Severity _severity;
    public Severity Severity { get { return _severity; } }

    readonly string _description;
    public string Description { get { return _description; } }

    public static readonly ValidationResult OKResult = new ValidationResult(Severity.OK, null);

    ValidationResult(Severity severity, string description) {
      _severity = severity;
      _description = description;
    }

    public static ValidationResult CreateError(string description) {
      return new ValidationResult(Severity.Error, description);
    }

    public static ValidationResult CreateWarning(string description) {
      return new ValidationResult(Severity.Warning, description);
    }
  }
}
