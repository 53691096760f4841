namespace Devart.Shell.Common
{
	using System.Collections.Generic;
	using System.Globalization;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// Provides methods for creation of regular expressions.
	/// </summary>
	public static class PatternBuilder
	{
		#region Fields
		/// <summary>
		/// Indicates that character will be available immediately after backslash character.
		/// </summary>
		public const int ComplexCharacterFlag = 0x8000;

		/// <summary>
		/// Matches any character, any number of times.
		/// </summary>
		public const int AnyCharacterWildcard = 0;

		/// <summary>
		/// Matches any single character.
		/// </summary>
		public const int AnySingleCharacterRegex = 1;

		/// <summary>
		/// Matches any single character.
		/// </summary>
		public const int AnySingleCharacterWildcard = 2;

		/// <summary>
		/// Matches any digit, exactly once.
		/// </summary>
		public const int AnySingleDigit = 3;

		/// <summary>
		/// Matches the beginning of a line.
		/// </summary>
		public const int BeginningOfLine = 4;

		/// <summary>
		/// Matches the first character of any word.
		/// </summary>
		public const int BeginningOfWord = 5;

		/// <summary>
		/// Represents the right (close) bracket.
		/// </summary>
		public const int CloseSequence = 6;

		/// <summary>
		/// Represents the right bracket, which must appear after InSet.
		/// </summary>
		public const int CloseSet = 7;

		/// <summary>
		/// Represents the right bracket, which must appear after OpenTag[\q].
		/// </summary>
		public const int CloseTag = 8;

		/// <summary>
		/// Matches the end of a line.
		/// </summary>
		public const int EndOfLine = 9;

		/// <summary>
		/// Matches the last character of a word.
		/// </summary>
		public const int EndOfWord = 10;

		/// <summary>
		/// Matches the escape character.
		/// </summary>
		public const int ESC = 11;

		/// <summary>
		/// Matches identifier like [a-ZA-Z_$][a-ZA-Z0-9_$]*
		/// </summary>
		public const int Identifier = 12;

		/// <summary>
		/// Matches an integer value.
		/// </summary>
		public const int Integer = 13;

		/// <summary>
		/// Matches any representation of line break (\r,\n,\r\n)
		/// </summary>
		public const int LineBreak = 14;

		/// <summary>
		/// Matches the preceding element one or more times.
		/// </summary>
		public const int OneOrMoreRegex = 15;

		/// <summary>
		/// Specifies the beginning of a set.
		/// </summary>
		public const int OpenInSet = 16;

		/// <summary>
		/// Matches any character not included in set.
		/// </summary>
		public const int OpenNotInSetRegex = 17;

		/// <summary>
		/// Matches any character not included in set.
		/// </summary>
		public const int OpenNotInSetWildcard = 18;

		/// <summary>
		/// Represents the left (open) bracket.
		/// </summary>
		public const int OpenSequence = 19;

		/// <summary>
		/// Preface to the below tags.
		/// </summary>
		public const int OpenTag = 20;

		/// <summary>
		/// Specifies a set of options.
		/// </summary>
		public const int Or = 21;

		/// <summary>
		/// Matches a C-Style quoted string
		/// </summary>
		public const int QuotedString = 22;

		/// <summary>
		/// Matches either a SPACE or a TAB character.
		/// </summary>
		public const int SpaceOrTab = 23;

		/// <summary>
		/// Matches the preceding element zero or more times.
		/// </summary>
		public const int ZeroOrMoreRegex = 24;

		/// <summary>
		/// Contains a dictionary of keywords
		/// </summary>
		static Dictionary<int, string> predefinedExpressions;

		/// <summary>
		/// Contains wildcard characters.
		/// </summary>
		static string[] wildcardStrings = {
			"*", //AnyCharacterWildcard
			".", //AnySingleCharacterRegex
			"?", //AnySingleCharacterWildcard
			"#", //AnySingleDigit
			"^", //BeginningOfLine
			"<", //BeginningOfWord
			")", //CloseSequence
			"]", //CloseSet
			"}", //CloseTag
			"$", //EndOfLine
			">", //EndOfWord
			"\\", //ESC
			":i", //Identifier
			":z", //Integer
			"\\n", //LineBreak
			"+", //OneOrMoreRegex
			"[", //OpenInSet
			"[^", //OpenNotInSetRegex
			"[!", //OpenNotInSetWildcard
			"(", //OpenSequence
			"{", //OpenTag
			"|", //Or
			":q", //QuotedString
			":b", //SpaceOrTab
			"*", //ZeroOrMoreRegex
		};
		/// <summary>
		/// After a backslash, these letters are copied to the output without the backslash. Any
		/// other character keeps its backslash.
		/// </summary>
		static string backslashEscapingCharacters = "bpPwWsSdD";
		#endregion

		#region .cctor
		static PatternBuilder()
		{
			// Every key that DetectWildcard can return, except OpenTag and CloseTag, needs an
			// entry here. A lookup of any other key throws KeyNotFoundException.
			predefinedExpressions = new Dictionary<int, string>();

			predefinedExpressions.Add(BeginningOfWord, "\\b");
			// Consumes a CRLF or LF before the end of line. EncloseWordLimit compares against this
			// exact text.
			predefinedExpressions.Add(EndOfLine, @"(?:\r\n|\n|$)");
			predefinedExpressions.Add(EndOfWord, "\\b");
			predefinedExpressions.Add(LineBreak, @"(?:\r\n|\r|\n)");
			predefinedExpressions.Add(Identifier, "[a-zA-Z_$][a-zA-Z0-9_$]*");
			predefinedExpressions.Add(QuotedString, "(?:\"[^\"]*\"|'[^']*')");
			predefinedExpressions.Add(SpaceOrTab, "(?:\\x20|\\t)");
			predefinedExpressions.Add(Integer, "[0-9]+");
			predefinedExpressions.Add(ESC, "\\");
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets pattern strings.
		/// </summary>
		/// <returns>
		/// Returns an array of pattern strings.
		/// </returns>
		public static string[] RegexStrings
		{
			// This is the internal array itself, indexed by the constants above. A write into it
			// changes what DetectWildcard and EncloseByWholeWord match.
			get { return wildcardStrings; }
		}
		#endregion

		/// <summary>
		/// Encloses regular expression withing whole-word pattern.
		/// </summary>
		public static string EncloseByWholeWord(string expression)
		{
			// Splits the expression into top-level alternatives on '|' and wraps each in word
			// boundaries, so "foo|bar" becomes "\bfoo\b|\bbar\b". A '|' inside parentheses or
			// after a backslash does not split. An empty expression returns an empty string.
			var currentDeep = 0;
			var currentPos = 0;
			var delimitedExpr = string.Empty;
			for (var i = 0; i < expression.Length; i++)
			{
				var curChar = expression[i];
				if (curChar == '(')
				{
					currentDeep++;
					continue;
				}

				if (curChar == ')')
				{
					currentDeep--;
					continue;
				}

				//skip escaped character
				if (curChar == '\\')
				{
					// Skips the escaped character, so "\(" and "\|" affect neither the depth nor
					// the splitting.
					i++;
					continue;
				}

				if ((curChar == '|') && (currentDeep == 0))
				{
					//cut group
					if (!string.IsNullOrEmpty(delimitedExpr))
					{
						delimitedExpr += wildcardStrings[Or];
					}
					delimitedExpr += EncloseWordLimit(expression.Substring(currentPos, i - currentPos));
					currentPos = i + 1;

					// A trailing '|' is kept as an empty last alternative, so "foo|" becomes
					// "\bfoo\b|".
					if (currentPos == expression.Length)
					{
						delimitedExpr += wildcardStrings[Or];
					}
				}
			}
			if (currentPos < expression.Length)
			{
				if (!string.IsNullOrEmpty(delimitedExpr))
				{
					delimitedExpr += wildcardStrings[Or];
				}
				delimitedExpr += EncloseWordLimit(expression.Substring(currentPos, expression.Length - currentPos));
			}
			return delimitedExpr;
		}

		/// <summary>
		/// Make a regular expression for search or replace.
		/// </summary>
		/// <param name="inputString">Expression to make.</param>
		/// <param name="tagExpCount">A reference to store the number of tagged expressions.</param>
		/// <returns>Returns a regular expression string.</returns>
		public static string MakeRegexPattern(string inputString, out int tagExpCount)
		{
			var key = 0;
			var scopingExpCount = 0;
			tagExpCount = 0;
			var sb = new StringBuilder(string.Empty);
			// While there are characters in input string.
			for (var i = 0; i < inputString.Length; i++)
			{
				if ((key = DetectWildcard(inputString.Substring(i))) != -1)
				{
					switch (key)
					{
						case PatternBuilder.ESC:
							// ESC is one character long, so Index points just past the backslash.
							// That character is consumed here, so "\{" yields a literal brace and
							// is not counted as a tag.
							int Index = i + predefinedExpressions[key].Length;
							if (Index >= inputString.Length)
							{
								// A backslash at the very end of the input produces no output.
								continue;
							}

							// if character does not require escaping - insert it as is.
							if (backslashEscapingCharacters.IndexOf(inputString[Index]) >= 0)
							{
								sb.Append(inputString[Index]);
								i = Index;
								break;
							}

							// otherwise insert the escaped character.
							sb.Append(predefinedExpressions[key] + inputString[Index]);
							i = Index;
							break;
						case PatternBuilder.BeginningOfWord:
							sb.Append(predefinedExpressions[key]);
							// insert a non-space character if it is a last complex character in expression.
							if (i + wildcardStrings[key].Length == inputString.Length)
							{
								sb.Append(@"\S");
							}
							i += wildcardStrings[key].Length - 1;
							break;
						case PatternBuilder.EndOfLine:
							sb.Append(predefinedExpressions[key]);
							i += wildcardStrings[key].Length - 1;
							break;
						case PatternBuilder.EndOfWord:
							// insert a non-space character if it is a first complex character in expression.
							if (i == 0)
							{
								sb.Append(@"\S");
							}
							sb.Append(predefinedExpressions[key]);
							i += wildcardStrings[key].Length - 1;
							break;
						case PatternBuilder.OpenSequence:
							// convert sequence into non-capturing group
							sb.Append(wildcardStrings[OpenSequence] + "?:");
							i += wildcardStrings[key].Length - 1;
							break;
						case PatternBuilder.CloseTag:
							sb.Append(wildcardStrings[CloseSequence]);
							scopingExpCount--;
							break;
						case PatternBuilder.OpenTag:
							// Each "{" opens a numbered capturing group and each "}" closes one.
							// scopingExpCount must be back at zero when the loop ends.
							tagExpCount++;
							sb.Append(wildcardStrings[OpenSequence]);
							scopingExpCount++;
							break;
						default:
							// This covers Identifier, Integer, QuotedString, SpaceOrTab and
							// LineBreak. Each is two characters long, so i advances by one and the
							// loop step skips the second. For example, "{:z}" gives "([0-9]+)"
							// with tagExpCount 1.
							sb.Append(predefinedExpressions[key]);
							i += wildcardStrings[key].Length - 1;
							break;
					}
				}
				else
				{
					// Characters DetectWildcard does not recognize, such as "*", "+", "." or "[",
					// pass through verbatim and keep their regex meaning.
					sb.Append(inputString[i]);
				}
			}
			// if tags are unbalanced, the result is empty or there are too many tags - report an error.
			if ((scopingExpCount != 0) || (sb.Length <= 0) || (tagExpCount > 9))
			{
				// The limit of nine tags matches MakeReplacePattern, which reads only one digit
				// after a backslash, so only "\1" to "\9" can refer to a tag. The user sees the
				// error here, and callers only get a cancellation.
				ServiceManager.Messages.ShowError(null, ErrorsRes.InvalidRegex);
				throw new System.OperationCanceledException();
			}
			return sb.ToString();
		}

		/// <summary>
		/// Creates a string with expressions tagged for replacement.
		/// </summary>
		/// <param name="text">A source string.</param>
		/// <param name="tagExpCount">A reference to store the number of tagged expressions.</param>
		/// <returns>Returns complete string for replacement.</returns>
		public static string MakeReplacePattern(string text, int tagExpCount)
		{
			var outputString = new StringBuilder(text.Length);
			// Buid the regex tags.
			for (var i = 0; i < text.Length; i++)
			{
				// if at "\#"
				if ((text[i] == '\\') && (i + 1 < text.Length) && char.IsDigit(text[i + 1]))
				{
					// Advance pointer.
					i++;
					var tagCount = int.Parse(text[i].ToString(), CultureInfo.CurrentCulture);
					// A reference to a tag that does not exist is dropped together with its
					// backslash. "\0" always passes and refers to the whole match.
					if (tagCount <= tagExpCount)
					{
						// The braces keep the group number apart from any following digit, so
						// "\10" becomes "${1}0" rather than a reference to group 10.
						outputString.Append(string.Format(CultureInfo.CurrentCulture, "${{{0}}}", text[i]));
					}
				}
				else
				{
					outputString.Append(text[i]);
				}
			}
			return outputString.ToString();
		}

		/// <summary>
		/// Returns the constant of the token that starts str, or -1. Only these eleven tokens are
		/// recognized.
		/// </summary>
		static int DetectWildcard(string str)
		{
			if (str.StartsWith(wildcardStrings[BeginningOfWord]))
			{
				return BeginningOfWord;
			}
			if (str.StartsWith(wildcardStrings[EndOfLine]))
			{
				return EndOfLine;
			}
			if (str.StartsWith(wildcardStrings[EndOfWord]))
			{
				return EndOfWord;
			}
			// The two-character "\n" must be tested before the single backslash of ESC. Otherwise
			// it would be read as an escaped "n" and never become a line break.
			if (str.StartsWith(wildcardStrings[LineBreak]))
			{
				return LineBreak;
			}
			if (str.StartsWith(wildcardStrings[Identifier]))
			{
				return Identifier;
			}
			if (str.StartsWith(wildcardStrings[Integer]))
			{
				return Integer;
			}
			if (str.StartsWith(wildcardStrings[QuotedString]))
			{
				return QuotedString;
			}
			if (str.StartsWith(wildcardStrings[SpaceOrTab]))
			{
				return SpaceOrTab;
			}
			if (str.StartsWith(wildcardStrings[ESC]))
			{
				return ESC;
			}
			if (str.StartsWith(wildcardStrings[OpenTag]))
			{
				return OpenTag;
			}
			if (str.StartsWith(wildcardStrings[CloseTag]))
			{
				return CloseTag;
			}
			return -1;
		}

		//enclose expression with a word boundary limit
		static string EncloseWordLimit(string expression)
		{
			// Expects already translated regex text, because the end test compares against
			// EndOfLine's expanded group rather than "$". A leading "^" suppresses the leading
			// boundary. The trailing boundary uses the same "\b" as EndOfWord.
			var res = string.Empty;

			//check for start character
			if (!expression.StartsWith(wildcardStrings[BeginningOfLine]))
			{
				//add word limit
				res = predefinedExpressions[BeginningOfWord];
			}

			//append original expression
			res += expression;

			//end character
			if (!expression.EndsWith(predefinedExpressions[EndOfLine]))
			{
				//add word limit
				return res + predefinedExpressions[BeginningOfWord];
			}
			return res;
		}

	}
}
