using System;
using System.Xml;

namespace Devart.Shell
{
	public interface IDocumentViewControl
	{
		IDocumentView DocumentView { get; }

		bool HasDataToSerialize { get; }

		bool Modified { get; set; }

		event EventHandler ModifiedChanged;

		void LoadFromXml(XmlReader reader);

		void SaveToXml(XmlWriter writer, bool saveCopy = false);
	}
}
