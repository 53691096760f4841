using System.Text;

namespace Devart.Shell
{
	public interface IDocumentData
	{
		string View { get; set; }

		IHierarchy Hierarchy { get; set; }

		INode Item { get; set; }

		string FileName { get; set; }

		Encoding Encoding { get; set; }
	}
}
