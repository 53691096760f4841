using System;

namespace Devart.Shell
{
  public class RegistrationNotFoundEventArgs : EventArgs
  {
    public RegistrationNotFoundEventArgs(object key, Type service)
    {
      this.Key = key;
      this.Service = service;
    }

    public object Key { get; private set; }

    public Type Service { get; private set; }

    public bool Handled { get; set; }
  }
}
