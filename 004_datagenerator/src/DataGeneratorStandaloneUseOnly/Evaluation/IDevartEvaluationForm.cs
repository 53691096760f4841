/*
 * Declares a WCF service contract whose single operation takes a byte array and returns a
 * transformed byte array.
 */
using Devart.Shell.Core;
using Devart.Shell.Studio;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;

[Obfuscation(Exclude = true, StripAfterObfuscation = false)]
[ServiceContract]
public interface IBinaryTransformService
{
    [OperationContract]
    [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    byte[] Transform(byte[] data);
}
