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

		private static readonly Dictionary<Guid, Dictionary<uint, string>> commandNames = new Dictionary<Guid, Type>
		{
			{ GuidList.guidSqlSearchCmdSet, typeof(SqlSearchCmdId) },
			{ GuidList.guidSqlTestSupportCmdSet, typeof(SqlTestSupportCmdId) }
		}.ToDictionary(set => set.Key, set => set.Value.GetFields(BindingFlags.Public | BindingFlags.Static)
			.GroupBy(f => Convert.ToUInt32(f.GetValue(null))).ToDictionary(ids => ids.Key, ids => ids.First().Name));

		private readonly Log trace;

		public IntegrationModule(Log trace)
		{
			this.trace = trace;
		}

		private static ICommand FindCommand(IVsCommand command)
		{
			Dictionary<uint, string> names;
			string name;
			if (!commandNames.TryGetValue(command.Group, out names) || !names.TryGetValue(command.Id, out name) || !ServiceManager.IsServiceRegistered<ICommandService>())
				return null;
			return ServiceManager.Commands.FindCommand(name, CommandGroup);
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
