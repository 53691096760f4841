using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("83FEC8EE-74CC-5284-B582-C320DAEE797B")]
	public interface IOpenDocumentProvider
	{
		Task<IDocument> OpenSqlDocumentAsync(IDbObject obj, string connectionString, Guid providerId, string documentDatabase);

		Task<IDocument> OpenSqlDocumentAsync(string text, string connectionString, Guid providerId);

		Task<IDocument> OpenSqlDocumentAsync(string text, string connectionString, Guid providerId, string documentDatabase);

		Task<IDocument> OpenSqlDocumentAsync(string text, IDataConnectionModel connectionModel, string documentDatabase);

		Task<IDocument> OpenBlankDocumentAsync(string extension, string connectionString, Guid providerId, string documentDatabase);

		Task<IDocument> OpenDocumentFromFileAsync(string filePath, string connectionString, Guid providerId, string documentDatabase);
	}
}
