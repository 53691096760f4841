namespace Devart.Shell
{
	public interface IError
	{
		ErrorCategory Category { get; }

		string Description { get; }

		string Moniker { get; }

		string Location { get; }

		System.Drawing.Rectangle Span { get; }
	}
}
