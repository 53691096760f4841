namespace Devart.Shell
{
	public class CompositePresentationEventWithSender<TPayload> : CompositePresentationEvent<TPayload>
	{
	}
}
