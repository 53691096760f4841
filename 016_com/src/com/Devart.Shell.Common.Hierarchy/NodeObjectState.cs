/*
 * States a hierarchy node object can carry, with Unknown as the zero default.
 */
namespace Devart.Shell.Common.Hierarchy
{
    public enum NodeObjectState
    {
        Unknown,
        Current,
        New,
        Changed
    }
}
