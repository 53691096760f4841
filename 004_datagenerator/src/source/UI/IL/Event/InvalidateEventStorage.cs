/*
 * A presentation event carrying a product descriptor as payload, with no added members.
 */
namespace Activation.Bus
{
    using Devart.Shell;

    internal class ProductInfoEvent : CompositePresentationEvent<IProductInfo>
    {
    }
}
