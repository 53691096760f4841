using System.ComponentModel;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public abstract class ObservableGeneratorOptions : INotifyPropertyChanged
  {
    protected ObservableGeneratorOptions(IGeneratorOptions options)
    {
      GeneratorOptions = options;
    }

    public IGeneratorOptions GeneratorOptions { get; private set; }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
