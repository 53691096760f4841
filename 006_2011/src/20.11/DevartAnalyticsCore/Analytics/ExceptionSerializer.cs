/*
 * Turns an exception and its chain of inner exceptions into a JSON string for error reports.
 * GetExceptionProperties builds a nested anonymous object of message, type name, formatted stack
 * frames and inner exception. Serialize2 writes that object with Json.NET and returns a plain
 * error message instead if serialization throws.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Reflection;
using System.Security;
using System.IO;
using System.Collections.Generic;

namespace Devart.AnalyticsCore.Internals
{
	internal static class ExceptionSerializer
	{
		public static string Serialize2(Exception exception)
		{
			try
			{
				var writer = new StringWriter();
				JsonSerializer.Create(new JsonSerializerSettings()).Serialize(writer, GetExceptionProperties(exception));
				return writer.ToString();
			}
			catch (Exception e)
			{
				return "Error during serialize the " + exception.GetType().Name + " exception to JSON. " + e.Message;
			}
		}

		private static object GetExceptionProperties(Exception exception)
		{
			// Recursion stops at a null inner exception, which is written as null.
			return exception == null ? null : new
			{
				message = exception.Message,
				type = exception.GetType().Name,
				trace = GetStackTrace(exception).Select(frame => GetStackFrame(frame)).ToArray(),
				innerException = GetExceptionProperties(exception.InnerException)
			};
		}

		private static IEnumerable<StackFrame> GetStackTrace(Exception ex)
		{
			// Passing true asks for file and line information, which GetStackFrame uses when
			// symbols are available.
			StackFrame[] frames = new StackTrace(ex, true).GetFrames();
			if (frames == null)
				return Enumerable.Empty<StackFrame>();
			return frames;
		}

		private static string GetStackFrame(StackFrame frame)
		{
			MethodBase method = frame.GetMethod();
			if (method == null)
				return string.Empty;
			StringBuilder stringBuilder = new StringBuilder(64);
			if (method.DeclaringType != null)
				stringBuilder.Append(method.DeclaringType.FullName.Replace('+', '.')).Append('.');
			stringBuilder.Append(method.Name);
			if (method is MethodInfo && ((MethodInfo)method).IsGenericMethod)
			{
				stringBuilder.Append('[');
				Type[] genericArguments = ((MethodInfo)method).GetGenericArguments();
				foreach (Type type in genericArguments)
					stringBuilder.Append(type.Name).Append(',');
				// Replaces the trailing comma, so a generic method Foo with arguments Int32 and
				// String prints as "Foo[Int32,String]".
				stringBuilder[stringBuilder.Length - 1] = ']';
			}
			stringBuilder.Append('(');
			ParameterInfo[] parameters = method.GetParameters();
			for (int index = 0; index < parameters.Length; ++index)
			{
				ParameterInfo parameterInfo = parameters[index];
				if (parameterInfo.ParameterType == null)
					stringBuilder.Append("<UnknownType>");
				else
					stringBuilder.Append(parameterInfo.ParameterType.Name);
				stringBuilder.Append(' ').Append(parameterInfo.Name);
				if (index + 1 < parameters.Length)
					stringBuilder.Append(',').Append(' ');
			}
			stringBuilder.Append(')');
			// An offset of -1 means the frame has no IL position, so no file or line is looked up.
			// A SecurityException from GetFileName only drops the location.
			if (frame.GetILOffset() != -1)
			{
				string fileName = null;
				try
				{
					fileName = frame.GetFileName();
				}
				catch (SecurityException)
				{
				}
				if (fileName != null)
					stringBuilder.Append(string.Format(" in {0} : line {1}", fileName, frame.GetFileLineNumber()));
			}
			return stringBuilder.ToString();
		}
	}
}
