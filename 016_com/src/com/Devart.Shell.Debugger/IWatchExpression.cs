/*
 * Watch expression text, a flag for complex expressions, and a list of variable names.
 */
using System.Collections.Generic;

namespace Devart.Shell.Debugger
{
	public interface IWatchExpression
	{
		string ExpressionText
		{
			get;
		}

		bool IsComplex
		{
			get;
		}

		IList<string> Variables
		{
			get;
		}
	}
}
