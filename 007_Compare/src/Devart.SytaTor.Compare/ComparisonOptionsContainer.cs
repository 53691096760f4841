using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class ComparisonOptionsContainer : IOptionGroup
  {
    public IOptionGroup ComparisonOptions { get; set; }

    public IOptionGroup SynchronizationOptions { get; set; }

    private IOptionGroup GetGroup(string name)
    {
      return ComparisonOptions != null && ComparisonOptions.IsOptionSupported(name) ? ComparisonOptions : SynchronizationOptions;
    }

    public object GetValue(string name)
    {
      return GetGroup(name).GetValue(name);
    }

    public T GetValue<T>(string name)
    {
      return GetGroup(name).GetValue<T>(name);
    }

    public void SetValue(string name, object value)
    {
      GetGroup(name).SetValue(name, value);
    }

    public object GetDefaultValue(string name)
    {
      return GetGroup(name).GetDefaultValue(name);
    }

    public T GetDefaultValue<T>(string name)
    {
      return GetGroup(name).GetDefaultValue<T>(name);
    }

    public bool IsOptionSupported(string name)
    {
      return (ComparisonOptions != null && ComparisonOptions.IsOptionSupported(name)) || (SynchronizationOptions != null && SynchronizationOptions.IsOptionSupported(name));
    }

    public void CopyTo(IOptionGroup optionGroup)
    {
      ComparisonOptionsContainer container = (ComparisonOptionsContainer)optionGroup;
      ComparisonOptions?.CopyTo(container.ComparisonOptions);
      SynchronizationOptions?.CopyTo(container.SynchronizationOptions);
    }

    public object Clone()
    {
      ComparisonOptionsContainer clone = (ComparisonOptionsContainer)MemberwiseClone();
      clone.ComparisonOptions = (IOptionGroup)ComparisonOptions?.Clone();
      clone.SynchronizationOptions = (IOptionGroup)SynchronizationOptions?.Clone();
      return clone;
    }
  }
}
