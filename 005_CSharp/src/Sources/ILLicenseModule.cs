/*
 * Marks the assembly with an ILModule attribute and declares a matching empty class.
 */
using System.Runtime.CompilerServices;
[assembly: Devart.Shell.ILModule("ILLicenseModule", "")]

class ILLicenseModule
{
}
