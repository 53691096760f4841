using System;
using System.ComponentModel.Composition;

namespace Devart.Shell
{
	/// <summary>
	/// MEF atribut related with ILoggerProvider
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	[MetadataAttribute]
	public class LoggerProviderAttribute : Attribute
	{
		private readonly Type loggerType;
		/// <summary>
		/// ILoggerProvicer attribute construcor
		/// </summary>
		/// <param name="loggerType"></param>
		public LoggerProviderAttribute(Type loggerType)
		{
			this.loggerType = loggerType;
		}

		/// <summary>
		/// LoggerType field getter
		/// </summary>
		public Type LoggerType
		{
			get { return loggerType; }
		}
	}
}
