using System.Threading.Tasks;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IWindowFrameView
	{
		Task SetConnectionAsync(string connectionString, string database);
	}
}
