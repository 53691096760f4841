using System.ComponentModel;

namespace Devart.Shell.Common
{
	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected void OnPropertyChanged(params string[] propertyNames)
		{
			if (propertyNames == null)
			{
				return;
			}
			foreach (string propertyName in propertyNames)
			{
				OnPropertyChanged(propertyName);
			}
		}
	}
}
