namespace Devart.Shell
{
	public enum ErrorCategory
	{
		Error,
		Warning,
		Parsing,
		Building,
		Compiling,
		Validating,
		Indexing,
		Mapping,
		Other
	}
}
