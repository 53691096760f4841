using System;
using System.Runtime.Serialization;

namespace Devart.Shell
{
	[Serializable]
	public class MessageException : Exception
	{
		public MessageException()
		{
		}

		public MessageException(string message)
			: base(message)
		{
		}

		public MessageException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected MessageException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			IsCritical = info.GetBoolean("IsCritical");
		}

		public bool IsCritical { get; set; }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("IsCritical", IsCritical);
		}
	}
}
