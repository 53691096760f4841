/*
 * Declares an event type whose payload is an untyped object.
 */
using System.Windows.Forms;

namespace Devart.Shell.Core.Events
{
	public class NewDefaultDocumentEvent : CompositePresentationEvent<object>
	{
	}
}
