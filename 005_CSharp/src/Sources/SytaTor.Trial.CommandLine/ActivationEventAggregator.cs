/*
 * Holds the mutable state of one activation: product, key, confirmation flag and dialog result. It
 * also declares an event type whose payload is that state, so publisher and subscribers share one
 * object.
 */
using System.Windows.Forms;
using ActivationModel;
using Devart.Shell;

namespace ActivationModel
{
	internal class ActivationState
	{
		private IProductInfo productInfo;
		private bool isConfirmed;
		private DialogResult dialogResult;

		public IProductInfo GetProductInfo()
		{
			return this.productInfo;
		}

		public void SetProductInfo(IProductInfo value)
		{
			this.productInfo = value;
		}

		public string ActivationKey { get; set; }

		public bool GetIsConfirmed()
		{
			return this.isConfirmed;
		}

		public void SetIsConfirmed(bool value)
		{
			this.isConfirmed = value;
		}

		public DialogResult GetDialogResult()
		{
			return this.dialogResult;
		}

		public void SetDialogResult(DialogResult value)
		{
			this.dialogResult = value;
		}
	}
}

namespace ActivationEvents
{
	/// <summary>
	/// Declares no members; subscribers receive the ActivationState instance published with it.
	/// </summary>
	internal class ActivationStateEvent : CompositePresentationEvent<ActivationState>
	{
	}
}
