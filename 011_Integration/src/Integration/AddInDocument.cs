using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.Integration
{
	public class AddInDocument : IDocument
	{
		public AddInDocument(string moniker, ITextEditor activeTextEditor)
		{
			Moniker = moniker;
			ActiveTextEditor = activeTextEditor;
		}

		public string Moniker { get; }

		public string Name
		{
			get { return Path.GetFileName(Moniker); }
		}

		public ITextEditor ActiveTextEditor { get; }
	}
}
