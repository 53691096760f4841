using System;

namespace Devart.Shell
{
  public interface IBindablePropertyProvider<T>
  {
    event EventHandler<PropertyChangedEventArgs<T>> BindablePropertyChanged;

    bool IsPropertySupported(T property);

    object GetProperty(T property);

    void SetProperty(T property, object value);
  }
}
