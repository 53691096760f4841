using System.Runtime.CompilerServices;
using Devart.Shell.Common;

namespace System.Runtime.CompilerServices
{
  [AttributeUsage(AttributeTargets.Method)]
  internal sealed class ModuleInitializerAttribute : Attribute
  {
  }
}

namespace Tests
{
  internal static class TracerInitializer
  {
    // With no entry assembly the tracer reads the attributes of every loaded assembly; Mono can't load the WPF
    // attributes of the Visual Studio SDK assemblies, so it is set up before the add-in tests load them.
    [ModuleInitializer]
    internal static void Initialize()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Tracer).TypeHandle);
    }
  }
}
