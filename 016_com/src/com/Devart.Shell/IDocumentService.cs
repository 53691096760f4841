using System.Collections.Generic;
using System.Runtime.InteropServices;
using Devart.Shell.Common;

namespace Devart.Shell
{
	[Guid("DBC881A0-3F16-4E18-8545-5A011302211A")]
	public interface IDocumentService : IService, IEnumerable<IDocument>
	{
		int Count { get; }

		IDocument CreateDocument(string moniker, IDocumentData data);

		IDocument FindDocument(string moniker);
	}
}
