using System;
using System.IO;
using System.Threading.Tasks;
using Devart.Shell;

namespace Devart.SytaTor.Integration
{
	public class AddInDocument : IDocument
	{
		public AddInDocument(string moniker, ITextEditor activeTextEditor, Guid provider, Guid documentFactoryId)
		{
			Moniker = moniker;
			ActiveTextEditor = activeTextEditor;
			Provider = provider;
			DocumentFactoryId = documentFactoryId;
		}

		public string Moniker { get; }

		public string Name
		{
			get { return Path.GetFileName(Moniker); }
		}

		public ITextEditor ActiveTextEditor { get; }

		public Guid Provider { get; }

		public Guid DocumentFactoryId { get; }

		public string ConnectionString { get; private set; }

		public string Database { get; private set; }

		public Task SetConnection(string connectionString, string database)
		{
			ConnectionString = connectionString;
			Database = database;
			return Task.CompletedTask;
		}
	}
}
