/*
 * Defines a mutable payload of attached file names and a comment, and an event type that carries
 * it. Both properties stay null until set.
 */
namespace Devart.Shell.Core.Events
{
	public class SendFeedbackEventArgs
	{
		private System.Collections.Generic.IEnumerable<string> attachedFiles;
		private string comment;

		public System.Collections.Generic.IEnumerable<string> AttachedFiles
		{
			get { return attachedFiles; }
			set { attachedFiles = value; }
		}

		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}
	}


	public class SendFeedbackEvent : CompositePresentationEvent<SendFeedbackEventArgs>
	{
	}
}
