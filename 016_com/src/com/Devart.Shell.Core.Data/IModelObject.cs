/*
 * Model object identified by a read-only 64-bit ID.
 */
namespace Devart.Shell.Core.Data
{
	public interface IModelObject
	{
		long ID
		{
			get;
		}
	}
}
