/*
 * Adds a nullable ParentID to a model object, so an object may have no parent ID.
 */
namespace Devart.Shell.Core.Data
{
	public interface ITreeModelObject : IModelObject
	{
		long? ParentID
		{
			get;
		}
	}
}
