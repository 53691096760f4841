using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Devart.Shell;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration.Services.Commands
{
	class IntegrationModule : IIntegrationModule
	{
		private const string CommandGroup = "Standard";

		private static readonly Dictionary<Guid, Type> commandIds = new Dictionary<Guid, Type>
		{
			{ GuidList.guidSqlSearchCmdSet, typeof(SqlSearchCmdId) },
			{ GuidList.guidSqlTestSupportCmdSet, typeof(SqlTestSupportCmdId) }
		};

		private readonly Log trace;

		public IntegrationModule(Log trace)
		{
			this.trace = trace;
		}

		private static ICommand FindCommand(IVsCommand command)
		{
			Type ids;
			if (!commandIds.TryGetValue(command.Group, out ids) || !ServiceManager.IsServiceRegistered<ICommandService>())
				return null;
			FieldInfo field = ids.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => Convert.ToUInt32(f.GetValue(null)) == command.Id);
			return field == null ? null : ServiceManager.Commands.FindCommand(field.Name, CommandGroup);
		}

		public void FinishStartup()
		{
			trace.TraceInformation("Integration module started");
		}

		public void BeginClose()
		{
			trace.TraceInformation("Integration module closing");
		}

		public void Close()
		{
			trace.TraceInformation("Integration module closed");
		}

		public void QueryClose(out bool canClose)
		{
			canClose = true;
		}

		public bool IsSupportedCommand(IVsCommand command)
		{
			return FindCommand(command) != null;
		}

		public void InvokeCommand(IVsCommand command)
		{
			ICommand shellCommand = FindCommand(command);
			if (shellCommand != null)
				ServiceManager.Commands.InvokeCommand(shellCommand, null);
		}

		public void UpdateCommand(IVsCommand command, ref IntegrationCommandStatus status, ref string commandName)
		{
			ICommand shellCommand = FindCommand(command);
			if (shellCommand == null)
				return;
			status = IntegrationCommandStatus.Supported;
			if (ServiceManager.Commands.UpdateCommand(shellCommand) == CommandStatus.Ok && shellCommand.Enabled)
				status |= IntegrationCommandStatus.Enabled;
			if (shellCommand.Visible)
				status |= IntegrationCommandStatus.Visible;
			if (shellCommand.Checked)
				status |= IntegrationCommandStatus.On;
			commandName = shellCommand.Text;
		}
	}
}
