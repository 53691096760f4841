namespace Devart.Shell.Common
{
	public interface IObjectStorage
	{
		object this[string name]
		{
			get;
			set;
		}

		bool Contains(string name);

		void OpenSubNode(string name, bool create);

		void CloseSubNode();
	}
}
