using System;
using System.ComponentModel;

namespace Devart.Shell.Controls
{
  public static class BindingHelper
  {
    public static void Bind<TProperty, TModel, TValue>(IBindablePropertyProvider<TProperty> provider, TProperty property, TModel model,
      Func<TModel, TValue> getter, Action<TModel, TValue> setter) where TModel : INotifyPropertyChanged
    {
      bool updating = false;
      Action<Action> guard = action =>
      {
        if (updating)
          return;
        updating = true;
        try
        {
          action();
        }
        finally
        {
          updating = false;
        }
      };
      guard(() => provider.SetProperty(property, getter(model)));
      provider.BindablePropertyChanged += (s, e) =>
      {
        if (Equals(e.PropertyId, property))
          guard(() => setter(model, (TValue)provider.GetProperty(property)));
      };
      model.PropertyChanged += (s, e) => guard(() =>
      {
        object value = getter(model);
        if (!Equals(value, provider.GetProperty(property)))
          provider.SetProperty(property, value);
      });
    }
  }
}
