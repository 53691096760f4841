using System;

namespace Devart.Shell {
    /// <summary>
    /// Whether a property is persistent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, Inherited = true)]
    public sealed class PersistentAttribute : Attribute {
    }
}
