/*
 * A presentation event carrying an activation state object as payload, with no added members.
 */
namespace Activation.Broadcasting
{
    using Devart.Shell;

    internal class ActivationStateEvent : CompositePresentationEvent<Activation.Model.ActivationState>
    {
    }
}
