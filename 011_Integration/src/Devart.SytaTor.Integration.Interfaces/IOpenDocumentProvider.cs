using System;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Integration.Interfaces
{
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
