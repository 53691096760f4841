/*
 * Builds watch expressions from text, evaluates a list of them into a map from expression to
 * string, and checks conditions.
 */
using System.Collections.Generic;

namespace Devart.Shell.Debugger
{
	public interface IExpressionProvider
	{
		IWatchExpression GenerateExpression(string expressionText);

		IDictionary<IWatchExpression, string> EvaluateExpressions(IList<IWatchExpression> expressions);

		bool CheckCondition(IWatchExpression condition);
	}
}
