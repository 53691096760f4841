using System.Collections.Generic;

namespace Devart.Shell
{
	public interface IDocumentViewCollection : IEnumerable<IDocumentView>
	{
		int Count { get; }

		IDocumentView this[int i] { get; }

		IDocumentView Find(string name);

		void Add(IDocumentView view);

		void Remove(IDocumentView view);

		void Insert(int index, IDocumentView view);

		void Clear();
	}
}
