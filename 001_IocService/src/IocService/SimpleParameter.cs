using Autofac;
using Autofac.Core;
using System;
using System.Reflection;

namespace Devart.Shell
{
  /// <summary>
  /// Constructor argument that fills a parameter of a type the value is an instance of.
  /// </summary>
  public class SimpleParameter : Parameter
  {
    private readonly object value;

    public SimpleParameter(object value)
    {
      this.value = value;
    }

    public override bool CanSupplyValue(ParameterInfo pi, IComponentContext context, out Func<object> valueProvider)
    {
      valueProvider = null;
      if (!pi.ParameterType.IsInstanceOfType(this.value))
        return false;
      valueProvider = () => this.value;
      return true;
    }
  }
}
