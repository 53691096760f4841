using System;

namespace Devart.Shell
{
    /// <summary>
    /// The attribute indicating that the given property or field shuld be encrypted before serializing and decrypted after deserializing.
    /// </summary>
    /// <remarks>
    /// <example>
    /// The idea: if some data should be serialized during some process (for example, in debug or visualizer mode) we should encrypt this data
    /// because the process itself may be unstable and may crash and we don't want to compromize any sensitive information. 
    /// </example>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class EncryptedAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EncryptedAttribute"/> class.
        /// </summary>
        public EncryptedAttribute()
        {
        }
    }
}
