using System;

namespace Devart.Shell
{
	public interface IDocumentFactory
	{
		Type GetDocumentType(string moniker);

		IDocument CreateDocument(string moniker, IDocumentData docData);
	}
}
