using System.Threading.Tasks;

namespace Devart.Shell
{
	public interface IRestorableDocument
	{
		Task RestoreDocument(string moniker, string cacheFile);

		bool SaveForRestore(string cacheFile);
	}
}
