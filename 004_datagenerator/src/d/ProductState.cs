using System.ComponentModel;

namespace d
{
	internal class ProductState : INotifyPropertyChanged
	{
		private bool subscriptionExpiredInTwoWeeksShowed;

		private bool subscriptionExpiredShowed;

		private bool trialExpiresShowed;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool SubscriptionExpiredInTwoWeeksShowed
		{
			get
			{
				return subscriptionExpiredInTwoWeeksShowed;
			}
			set
			{
				if (subscriptionExpiredInTwoWeeksShowed != value)
				{
					subscriptionExpiredInTwoWeeksShowed = value;
					OnPropertyChanged("SubscriptionExpiredInTwoWeeksShowed");
				}
			}
		}

		public bool SubscriptionExpiredShowed
		{
			get
			{
				return subscriptionExpiredShowed;
			}
			set
			{
				if (subscriptionExpiredShowed != value)
				{
					subscriptionExpiredShowed = value;
					OnPropertyChanged("SubscriptionExpiredShowed");
				}
			}
		}

		public bool TrialExpiresShowed
		{
			get
			{
				return trialExpiresShowed;
			}
			set
			{
				if (trialExpiresShowed != value)
				{
					trialExpiresShowed = value;
					OnPropertyChanged("TrialExpiresShowed");
				}
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
