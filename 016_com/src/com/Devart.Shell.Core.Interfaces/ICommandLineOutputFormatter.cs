/*
 * Fluent builder for command line output text. Each Append method returns the formatter, so calls
 * can be chained, and ToString returns the text. FormatOptionsDescription renders a list of
 * key-value string pairs together with a samples string.
 */
using System.Collections.Generic;

namespace Devart.Shell.Core.Interfaces
{
	public interface ICommandLineOutputFormatter
	{
		ICommandLineOutputFormatter Append(string message);

		ICommandLineOutputFormatter AppendLine();

		ICommandLineOutputFormatter AppendLine(string message);

		ICommandLineOutputFormatter AppendFormat(string format, params object[] args);

		ICommandLineOutputFormatter AppendFormat(System.IFormatProvider formatProvider, string format, params object[] args);

        string ToString();

		string FormatOptionsDescription(IList<KeyValuePair<string, string>> options, string samples);
	}
}
