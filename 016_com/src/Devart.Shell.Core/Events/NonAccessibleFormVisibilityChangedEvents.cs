/*
 * Declares two distinct event types over one argument class, so subscribers can tell shown from
 * closed notifications.
 */
using System.Windows.Forms;

namespace Devart.Shell.Core.Events
{
	public class NonAccessibleFormShown : CompositePresentationEventWithSender<NonAccessibleFormVisibilityChangedEventArgs>
	{
	}
	public class NonAccessibleFormClosed : CompositePresentationEventWithSender<NonAccessibleFormVisibilityChangedEventArgs>
	{
	}
}
