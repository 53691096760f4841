/*
 * Watch entry with its text, its expression, its current value and a correctness flag.
 */
namespace Devart.Shell.Debugger
{
	public interface IWatch
	{
		string WatchText
		{
			get;
		}

		IWatchExpression Expression
		{
			get;
		}

		string Value
		{
			get;
		}

		bool IsCorrect
		{
			get;
		}
	}
}
