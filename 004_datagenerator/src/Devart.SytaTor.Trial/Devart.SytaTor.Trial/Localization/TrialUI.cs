/*
 * Adds product activation and deactivation commands to the shell and wires their handlers. SetupUI
 * registers both commands in the Help category and can place them as adjacent menu items.
 * RegisterCommandHandlers attaches execute and update callbacks under the same command names,
 * which the static constructor sets. Executing a command does no licensing work here: it publishes
 * an event through the shared event aggregator with the shell's product info, for subscribers to
 * act on.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using Activation.Broadcasting;
using Activation.Bus;
using Activation.Model;
using AppServices;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Core;
using Devart.Shell.Core.Interfaces.Services;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Integration.Interfaces;
using dl;
namespace Devart.SytaTor.Trial
{
	public static class TrialUI
	{
		private static string commandActivateProductName;
		private static string commandDeactivateProductName;
		public static void SetupUI(ICommandsIntegration commands, int menuPosition = 2010, bool addBarControls = true)
		{
			ICommandBarService barService = ServiceHub.CommandBarService();
			commands.Add(commandActivateProductName, "Standard", "Help", SR.ActivateProductCommandText, SR.ActivateProductCommandText, -1, CommandBehaviour.Global);
			commands.Add(commandDeactivateProductName, "Standard", "Help", SR.DeactivateProductCommandText, SR.DeactivateProductCommandText, -1, CommandBehaviour.Global);
			// Menu items go at menuPosition and menuPosition + 1, so with the default 2010 the
			// deactivate item sits right after activate at 2011.
			if (addBarControls)
			{
				barService.AddBarControl(CommandBarControlType.MenuItem, commandActivateProductName, "Standard", "CRHelpMenu", menuPosition, null, CommandBarItemFlags.None);
				barService.AddBarControl(CommandBarControlType.MenuItem, commandDeactivateProductName, "Standard", "CRHelpMenu", menuPosition + 1, null, CommandBarItemFlags.None);
			}
		}
		public static void RegisterCommandHandlers(ICommandHandlerRegistrator commandTarget)
		{
			commandTarget.RegisterCommandHandlers(commandActivateProductName, "Standard", ActivateProduct_Exec, ActivateProduct_Update);
			commandTarget.RegisterCommandHandlers(commandDeactivateProductName, "Standard", DeactivateProduct_Exec, DeactivateProduct_Update);
		}
		private static void ActivateProduct_Exec(ICommand command, ref CommandStatus status, object argument)
		{
			// Wraps the product info in an ActivationState, so subscribers receive the product to
			// activate.
			ActivationState actCmd = new ActivationState();
			actCmd.SetProduct(ServiceHub.Shell.ProductInfo);
			ActivationState cmdArg = actCmd;
			EventAggregator.GetInstance().GetEvent<ActivationStateEvent>().Publish(cmdArg);
		}
		private static void ActivateProduct_Update(ICommand command, ref CommandStatus status, object argument)
		{
			// Visible and Enabled take the same value, so the command is hidden rather than shown
			// disabled when activation is not allowed; status is Supported either way.
			command.Enabled = (command.Visible = ProductLicense.CanActivate);
			status = CommandStatus.Supported;
		}
		private static void DeactivateProduct_Exec(ICommand command, ref CommandStatus status, object argument)
		{
			// Publishes the bare product info, unlike the activate command, which wraps it in an
			// ActivationState.
			EventAggregator.GetInstance().GetEvent<ProductInfoEvent>().Publish(ServiceHub.Shell.ProductInfo);
		}
		private static void DeactivateProduct_Update(ICommand command, ref CommandStatus status, object argument)
		{
			command.Enabled = (command.Visible = ProductLicense.CanDeactivate);
			status = CommandStatus.Supported;
		}
		static TrialUI()
		{
			// These names link the registrations in SetupUI to the handlers in
			// RegisterCommandHandlers, so both must use the same strings.
			commandActivateProductName = "ActivateProduct";
			commandDeactivateProductName = "DeactivateProduct";
		}
	}
}
