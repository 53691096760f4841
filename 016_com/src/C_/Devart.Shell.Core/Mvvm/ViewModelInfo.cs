/*
 * Describes a view model by its type argument T and supplies its constructor arguments through a
 * delegate that is invoked again on every read.
 */
using System;

namespace Devart.Shell.Core.Mvvm {
  public class ViewModelInfo<T> : IViewModelInfo {
    readonly Func<object[]> _paramsProvider;

    /// <summary>
    /// A null array leaves the provider unset, so ModelConstructorParameters then returns null.
    /// </summary>
    public ViewModelInfo(params object[] parameters) {
      if(parameters != null) {
        _paramsProvider = () => parameters;
      }
    }
    public ViewModelInfo(Func<object[]> paramsProvider = null) {
      _paramsProvider = paramsProvider;
    }

    public Type ModelType { get { return typeof(T); } }
    public object[] ModelConstructorParameters { get { return _paramsProvider?.Invoke(); } }
  }
}
