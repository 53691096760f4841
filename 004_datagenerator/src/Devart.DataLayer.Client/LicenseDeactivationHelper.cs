/*
 * Declares a presentation event that carries a string payload and adds no members of its own.
 */
namespace NXmQy2r6d9bohx4a7Yt
{
    using Devart.Shell;

    internal class StringPresentationEvent
        : CompositePresentationEvent<string>
    {
    }
}
