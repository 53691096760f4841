/*
 * Signature for a parameterless callback that returns a string.
 */
namespace tnBqtJhQlH8TxCNFrp
{
    internal delegate string TextProvider();
}
