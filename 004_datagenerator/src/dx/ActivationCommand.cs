using System;
using AppServices;
using Devart.Shell;
using LicenseHelpers;

namespace dx
{
	internal class ActivationCommand
	{
		private readonly IProductInfo product;

		private readonly g.ActivationManager manager;

		private readonly RefusedCommand command;

		private bool confirmed;

		public ActivationCommand(IProductInfo product, g.ActivationManager manager)
		{
			this.product = product;
			this.manager = manager;
			command = new RefusedCommand(this);
		}

		public string ActivationKey { get; set; }

		public void bep(bool value)
		{
			confirmed = value;
		}

		public System.Windows.Input.ICommand GetCommand()
		{
			return command;
		}

		private void Execute()
		{
			if (string.IsNullOrEmpty(ActivationKey) && !confirmed)
			{
				return;
			}
			ServiceHub.MessageService()?.ShowError(ServiceHub.MainWindow(), LicenseHelper.GetResourceString("ProductActivationCannotFindServer"));
			manager.aqy(product);
		}

		private sealed class RefusedCommand : System.Windows.Input.ICommand
		{
			private readonly ActivationCommand owner;

			public RefusedCommand(ActivationCommand owner)
			{
				this.owner = owner;
			}

			public event EventHandler CanExecuteChanged
			{
				add { }
				remove { }
			}

			public bool CanExecute(object parameter)
			{
				return true;
			}

			public void Execute(object parameter)
			{
				owner.Execute();
			}
		}
	}
}
