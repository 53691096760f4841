using System;
using AppServices;
using Devart.Shell;

namespace dx
{
	internal class ActivationCommand
	{
		private readonly IProductInfo product;

		private readonly g.ActivationManager manager;

		private readonly DialogCommand command;

		private bool confirmed;

		public ActivationCommand(IProductInfo product, g.ActivationManager manager)
		{
			this.product = product;
			this.manager = manager;
			command = new DialogCommand(this);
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
			xDxPa1ffKe1HFR5lDxs.ActivationViewModel viewModel = new xDxPa1ffKe1HFR5lDxs.ActivationViewModel(product, manager);
			if (!string.IsNullOrEmpty(ActivationKey))
			{
				viewModel.ActivationKey = ActivationKey;
			}
			using (Views.ActivationForm form = new Views.ActivationForm(viewModel, product))
			{
				if (confirmed)
				{
					form.Shown += (s, e) => viewModel.TryActivate();
				}
				form.ShowDialog(ServiceHub.MainWindow());
			}
		}

		private sealed class DialogCommand : System.Windows.Input.ICommand
		{
			private readonly ActivationCommand owner;

			public DialogCommand(ActivationCommand owner)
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
